/// <summary>
/// The 26 letters A to Z; CharacterManager parses each character's Initials attribute into this.
/// </summary>
public enum CharacterInitials
{
    A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
}
