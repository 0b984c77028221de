using System;

namespace ELNEMEX.DotNetSupport.InterProcessComm
{
	/// <summary>
	/// Enum containing the connection states.
	/// </summary>
	public enum InterProcessConnectionState
	{
		/// <summary>
		/// NotSet is the default value of the enum, so a fresh PipeHandle starts in this state.
		/// </summary>
		NotSet,
		Error,
		Creating,
		Created,
		WaitingForClient,
		ConnectedToClient,
		ConnectingToServer,
		ConnectedToServer,
		Reading,
		ReadData,
		Writing,
		WroteData,
		Flushing,
		FlushedData,
		Disconnecting,
		Disconnected,
		Closing,
		Closed
	}


	/// <summary>
	/// Interface definition for a InterProcessConnection.
	/// </summary>
	public interface IInterProcessConnection: IDisposable
	{
		/// <summary>
		/// The native handle of the connection.
		/// </summary>
		int NativeHandle
		{
			// A handle stored as int gets cut short on 64-bit processes, where handles are
			// pointer-sized.
			get;
		}
		

		/// <summary>
		/// Connects to the first waiting instance of a MessagePipe Server.
		/// </summary>
		void Connect();


		/// <summary>
		/// Closes the Pipe. Pipe can only be reopened with a constructor call.
		/// </summary>
		void Close();

		/// <summary>
		/// Reads a message from the client.
		/// </summary>
		/// <returns>The message.</returns>
		object Read();

		/// <summary>
		/// Reads a message from the client.
		/// </summary>
		/// <returns>The message as bytes.</returns>
		byte[] ReadBytes();

		/// <summary>
		/// Writes a message to the client.
		/// </summary>
		/// <param name="text">The message that should be send.</param>
		void Write(string text);

		/// <summary>
		/// Writes a message to the client.
		/// </summary>
		/// <param name="bytes">The message that should be send.</param>
		void WriteBytes(byte[] bytes);

		/// <summary>
		/// Returns the state of the connection.
		/// </summary>
		/// <returns>The current state of the connection.</returns>
		InterProcessConnectionState GetState();
	}
}
