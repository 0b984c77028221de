// Stand-in for PassLib's profile store (PlProfile), outside code that can't be had: only what
// the layout engine calls. It records where the profile lives; nothing here reads or writes it.
namespace PassLib
{
	public static class PlProfile
	{
		public enum Type
		{
			File
		}

		public static string ProfileName { get; private set; }
		public static Type ProfileType { get; private set; }

		public static void SetProfileName(string name, Type type)
		{
			ProfileName = name;
			ProfileType = type;
		}
	}
}
