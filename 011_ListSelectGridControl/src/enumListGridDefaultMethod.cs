/*
 * Lists eight default list-grid record actions, numbered 0 to 7 in declaration order.
 */
#region "Namespace Reference"
using System;
#endregion

namespace ListSelectGridControl {
	#region "enumListGridDefaultMethod Enumaration"
	[Serializable()]
	public enum enumListGridDefaultMethod{
		/// <summary>
		/// The explicit 0 fixes the numbering, so reordering members changes their integer values.
		/// </summary>
		AddNewRecordMethod=0,
		EditSelectedRecordMethod,
		CopySelectedRecordMethod,
		DeleteSelectedRecordMethod,
		ViewSelectedRecordMethod,
		SearchListRecordMethod,
		RefreshSearchListRecordMethod,
		PrintSelectedRecordMethod
	}
	#endregion
}
