/// <summary>
/// Empty static class with no members, so it holds no code or state.
/// </summary>
internal static class Module1 {
}
