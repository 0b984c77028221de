/*
 * Gets and sets token properties through the host token object. Enum-keyed overloads cast the key
 * to int and forward to the int overloads, which call the host. Only GetProperty with a selection
 * checks Attached, and it returns null when no block is attached.
 */
namespace MelneZo
{
	public partial class CPAIToken : CPAIWrapperBase
	{
		public int SetProperty(enmTokenProperties name, byte[] value)
		{
			// The byte-array, int and string overloads differ only in the value type handed to the
			// host.
			return this.SetProperty((int)name, value);
		}
		public int SetProperty(enmTokenProperties name, int value)
		{
			return this.SetProperty((int)name, value);
		}
		public int SetProperty(enmTokenProperties name, string value)
		{
			return this.SetProperty((int)name, value);
		}
		public object GetProperty(enmTokenProperties prop, PropSelectionType select)
		{
			if (!this.Attached)
			{
				return null;
			}
			return this.GetProperty((int)prop, select);
		}
		public string GetDescription()
		{
			return this.GetDescription(0);
		}
		public int SetProperty(int name, byte[] value)
		{
			return this.Host<IHostToken>().SetProperty(name, value);
		}
		public int SetProperty(int name, int value)
		{
			return this.Host<IHostToken>().SetProperty(name, value);
		}
		public int SetProperty(int name, string value)
		{
			return this.Host<IHostToken>().SetProperty(name, value);
		}
		public object GetProperty(int prop, PropSelectionType select)
		{
			return this.Host<IHostToken>().GetProperty(prop, select);
		}
		public object GetProperty(int prop)
		{
			// Without a selection, the host is asked with PropSelectionType.Default.
			return this.GetProperty(prop, PropSelectionType.Default);
		}
		public object GetProperty(enmTokenProperties prop)
		{
			// This goes through GetProperty(int), so unlike the overload with a selection, it does
			// not return null when no block is attached.
			return this.GetProperty((int)prop);
		}
		public string GetDescription(int index)
		{
			return this.Host<IHostToken>().GetDescription(index);
		}
		/// <summary>
		/// Hands the token's changed properties to the host.
		/// </summary>
		public int Update(int flags)
		{
			return this.Host<IHostToken>().Update(flags);
		}
	}
}
