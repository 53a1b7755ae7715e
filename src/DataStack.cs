/*
 * Holds pushed objects in an ArrayList and hands them back oldest first; null objects are dropped
 * on push.
 */
using System.Collections;

namespace DranoTra
{
	internal class DataStack
	{
		private readonly ArrayList data = new ArrayList();
	
		public DataStack()
		{
		}
		
		/// <summary>
		/// Throws on an empty list, so check hasData first.
		/// </summary>
		public object PopData() {
			object o = data[0];
			data.RemoveAt(0);
			return o;
		}
		
		public void pushData(object o) {
			if (o!=null){
				data.Add(o);
			}
		}
		
		public bool hasData() {
			return data.Count > 0;
		}
		
		public void emptyData() {
			data.Clear();
		}
		
		public int countData() {
			return data.Count;
		}
	}
}
