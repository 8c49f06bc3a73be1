/// <summary>
/// Node states valued -1, 0 and 1, so a default NodeState is OPEN.
/// </summary>
public enum NodeState
{
    LOCKED = -1,
    OPEN = 0,
    PASSED = 1
}
