using DslDiagrams = global::Microsoft.VisualStudio.Modeling.Diagrams;
using DslModeling = global::Microsoft.VisualStudio.Modeling;
using System;

namespace dorbevo.Modelling.ActivityDiagram
{
	/// <summary>
	/// The delete closure for the domain model Activity.
	/// </summary>
	[global::System.CLSCompliant(true)]
	public class ActivityDeleteClosure : ActivityDeleteClosureBase, DslModeling::IElementVisitorFilter
	{
		/// <summary>
		/// The constructor for the <see cref="global::dorbevo.Modelling.ActivityDiagram.ActivityDeleteClosure" /> class.
		/// </summary>
		public ActivityDeleteClosure()
			: base()
		{
		}
	}
}
