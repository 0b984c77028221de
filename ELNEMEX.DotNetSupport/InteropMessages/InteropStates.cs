/*
 * Result codes for interop calls: success, execution failure or communication failure.
 */
namespace ELNEMEX.DotNetSupport.InteropMessages
{
	public enum InteropStates
	{
		NoError = 0,
		ExecuteError = 1,
		CommunicationError = 2
	}
}
