/// <summary>
/// Six result codes numbered from zero, ending with network error.
/// </summary>
public enum IMErrorCode {
    INVALID_REQUEST = 0,
    INTERNAL_ERROR,
    NO_FILL,
    DO_MONETIZE,
    DO_NOTHING,
    NETWORK_ERROR
}
