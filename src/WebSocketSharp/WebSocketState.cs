namespace WebSocketSharp
{
  /// <summary>
  /// Indicates the state of the WebSocket connection.
  /// </summary>
  /// <remarks>
  /// The values of this enumeration are defined in
  /// <see href="http://tools.ietf.org/html/rfc6455#section-4.1">
  /// Section 4.1</see> of RFC 6455.
  /// </remarks>
  public enum WebSocketState : ushort
  {
    /// <summary>
    /// Equivalent to numeric value 0. Indicates that a WebSocket connection is in
    /// the process of connecting.
    /// </summary>
    Connecting = 0,
    /// <summary>
    /// Equivalent to numeric value 1. Indicates that a WebSocket connection has
    /// been established, and the communication is possible.
    /// </summary>
    Open       = 1,
    /// <summary>
    /// Equivalent to numeric value 2. Indicates that a WebSocket connection is in
    /// the process of closing.
    /// </summary>
    Closing    = 2,
    /// <summary>
    /// Equivalent to numeric value 3. Indicates that a WebSocket connection has
    /// been closed, or could not be established.
    /// </summary>
    Closed     = 3
  }
}
