/*
 * Declares five TagType kinds, with implicit values 0 (PlaceHolder) through 4 (CharEscape).
 */
namespace DnHtmlParser
{
	public enum TagType
	{
		PlaceHolder,
		StartTag,
		EndTag,
		AccessKey,
		CharEscape
	}
}
