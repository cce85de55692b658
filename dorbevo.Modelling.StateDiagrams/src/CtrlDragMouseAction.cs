using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.StateDiagrams
{
	///<summary>
	///Mouse action that keeps the flow element being dragged
	///</summary>
	public class CtrlDragMouseAction : MouseAction
	{
		#region Private Fields

		/// <summary>
		/// The flow element given at construction; it is stored but not read in this class.
		/// </summary>
		private FlowElement original;

		#endregion Private Fields
		#region Constructor & Destructor

		///<summary>
		///Initializes a new instance of the <see cref="CtrlDragMouseAction"/> class
		///</summary>
		public CtrlDragMouseAction(FlowElement element)
		{
			original = element;
		}

		#endregion Constructor & Destructor
		#region Private & Protected Methods

		/// <summary>
		/// Callback method that occurs on complete drag operations.
		/// </summary>
		/// <param name="e">A MouseActionEventArgs that contains the
		/// event data.</param>
		protected override void OnDragCompleted(MouseActionEventArgs e)
		{

			// Only the base handling runs when a drag completes.
			base.OnDragCompleted(e);



		}


		/// <summary>
		/// Releases resources held by this mouse action.
		/// </summary>
		/// <param name="disposing">Specifies whether the object is
		/// being disposed (true) or finalized (false).</param>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		#endregion Private & Protected Methods
	}
}
