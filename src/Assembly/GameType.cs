/*
 * Two-member enum; Assembly is 0, so an unset field reads as Assembly.
 */
namespace Assembly {
    internal enum GameType {
        Assembly,
        Jigsaw
    }
}
