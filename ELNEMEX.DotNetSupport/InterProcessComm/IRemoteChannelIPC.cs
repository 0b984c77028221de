/*
 * Declares a manager that starts, stops and listens on channels and answers requests, and a
 * disposable client channel that handles string, stream or object requests.
 */
using System;
using System.IO;

namespace ELNEMEX.DotNetSupport.InterProcessComm
{
	public interface IChannelManager
	{
		// works for all channels
		void Initialize();
		void Stop();
		string HandleRequest(string request);

		bool Listen { get; set; }
		void WakeUp(); // wakes up the current waitingForClient channel

		void RemoveServerChannel(object param);
	}

	public interface IClientChannel : IDisposable
	{
		string HandleRequest(string request);
		string HandleRequest(Stream request);
		object HandleRequest(object request);
		IClientChannel Create();
	}
}
