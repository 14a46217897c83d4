public enum BtStatus { normal, over, active }
