using System;
using System.Collections.Generic;

namespace ElteNo {
	/// <summary>
	/// Files Date Sorter
	/// </summary>
	public class FilesDateComparer : System.Collections.IComparer {
		/// <summary>
		/// Primary sorting by Date
		/// </summary>
		/// <param name="x">File 1</param>
		/// <param name="y">File 2</param>
		/// <returns>Comparison result</returns>
		public int Compare(object x, object y) {
			int result;
			// Each argument must be a FileInfo; anything else throws InvalidCastException, and a
			// null argument throws NullReferenceException at the first LastWriteTime read.
			System.IO.FileInfo X = (System.IO.FileInfo)x;
			System.IO.FileInfo Y = (System.IO.FileInfo)y;

			// Ascending order: older files sort first. Times are compared in local time, so equal
			// times give 0 and keep no defined order between those files, since Array.Sort is not
			// stable.
			if (X.LastWriteTime == Y.LastWriteTime)
				result = 0;
			else if (X.LastWriteTime > Y.LastWriteTime)
				result = 1;
			else
				result = -1;

			return result;
		}

	} // class FilesDateComparer

	/// <summary>
	/// Workaround for collapsible category in common Actions control. This acts as a group.
	/// A nicer solution is to extend one of the existing support items in a List
	/// </summary>
	public class CommonActionCategory {
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="_name">Name of the Common Action category</param>
		public CommonActionCategory(string _name) {
			name = _name;
			actions = new System.Collections.ArrayList();
		} // constructor

		/// <summary>
		/// Defaul ToString return Name
		/// </summary>
		/// <returns>Name of the Common Action category</returns>
		public override string ToString() {
			// Returning the name lets list controls display the category by its name.
			return name;
		} // ToString

		/// <summary>
		/// Name of the Common Action category
		/// </summary>
		public string Name {
			get {
				return name;
			}
		} // Name
		private string name;

		/// <summary>
		/// List of all the actions in this category
		/// </summary>
		public System.Collections.ArrayList Actions {
			get {
				return actions;
			}
		} // Actions
		private System.Collections.ArrayList actions;

		/// <summary>
		/// Add an action to the category
		/// </summary>
		/// <param name="_action">Item to add</param>
		public void AddAction(NetRpcLib.ProbableEvent _action) {
			// The list is untyped, so Actions exposes it directly and callers can also add items
			// that are not ProbableEvent.
			actions.Add(_action); 
		} // AddAction
	} // CommonActionCategory
} // ns ElteNo
