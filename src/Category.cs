/// <summary>
/// Numeric values index Generator.levelsPerGame, and lowercase names are the Resources folder
/// names. ONE is 0 and FIVE is 4, so an unset field reads as ONE.
/// </summary>
public enum Category {
    ONE,
    TWO,
    THREE,
    FOUR,
    FIVE
}
