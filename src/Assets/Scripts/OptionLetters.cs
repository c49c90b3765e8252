/// <summary>
/// Four option letters, A to D, valued 0 to 3.
/// </summary>
public enum OptionLetters
{
    A,
    B,
    C,
    D
}
