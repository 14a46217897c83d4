public enum Creatstatus { Idle, Moving, Eating, Drag, Fly, Singing, Death }
