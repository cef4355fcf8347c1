namespace FennoLix.FTPConnection
{
	/// <summary>
	/// Eventhandler that transmits the raw connection information
	/// </summary>
	public delegate void ByteTransmittedHandler(Connection oSource, ByteTransmittedEventArgs oArgs);
}
