/// <summary>
/// Tile states with explicit values that skip 1; a default TileState is FREE.
/// </summary>
public enum TileState
{
    FREE = 0,
    OCCUPIED = 2,
    VOID = 3,
    BURNING = 4
}
