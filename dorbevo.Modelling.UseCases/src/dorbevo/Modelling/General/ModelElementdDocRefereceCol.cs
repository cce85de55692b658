/*
 * A BindingList of documentation references, so adding or removing entries raises ListChanged
 * notifications.
 */
using System.ComponentModel;


namespace dorbevo.Modelling.General

{
	public class ModelElementdDocRefereceCol : BindingList<ModelElementDocReference>
	{

		public ModelElementdDocRefereceCol()
		{
		}

	}
}
