namespace dorbevo.Modelling.General
{
	/// <summary>
	/// Marked serializable so values can be stored with model data; reordering members changes
	/// their underlying numbers.
	/// </summary>
	[System.Serializable]
	public enum ModelElementDocReferenceType
	{
		/// <summary>Indicates a link from the model element to some external URL.</summary>
		URL,

		/// <summary>Indicates a link to some external work item (bug, task, etc) ID.</summary>
		WorkItem,

		/// <summary>Indicates an internal model element reference.</summary>
		ModelElement,
	}
}
