/// <summary>
/// HARD is 0 and EASY is 2, so an unset field reads as HARD.
/// </summary>
public enum Difficulty {
    HARD,
    NORMAL,
    EASY
}
