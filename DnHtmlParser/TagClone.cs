/*
 * Declares the two-valued TagClone choice: Cloneable or NotCloneable.
 */
namespace DnHtmlParser
{
	public enum TagClone
	{
		Cloneable, 
		NotCloneable
	}
}
