public enum CursorStatus { free, drag }
