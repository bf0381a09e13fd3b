/*
 * One profile tab's key, display label and position.
 */
namespace JalleNia.Mobile.SharedCode.DataContract
{
	public class TabInfo
	{
		public string Key {get;set;}
		public string Label {get;set;}
		public int Position {get;set;}
	}
}
