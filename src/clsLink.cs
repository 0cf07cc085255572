using System;

namespace HomePage
{
	/// <summary>
	/// One website: its name, address, login details, notes and image.
	/// Links compare by name, so that a sorted list shows the icons in name order.
	/// </summary>
	public class clsLink : IComparable
	{
		public Guid key = Guid.NewGuid();
		public string name = "";
		public string url = "";
		public string loginid = "";
		public string password = "";
		public string imagefilename = "";
		public string accountno = "";
		public string notes = "";

		public int CompareTo(object obj)
		{
			return String.Compare(name, ((clsLink) obj).name, true);
		}
	}
}
