using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	/// See ConnectionBuilderOverride. Valid roleNames are: "ParentState", "ChildState"
	/// </summary>
	public static class StateContainsFlowElementsBuilder
	{
		/// <summary>
		/// Check if we can have an element of type source as the ParentState role in the StateContainsFlowElements relationship
		/// </summary>
		/// <param name="candidate">ModelElement of type State</param>
		/// <returns>true if the element type is allowed</returns>
		public static bool CanAcceptSource(ModelElement candidate)
		{
			if (candidate == null)
			{
				return false;
			}
			if (candidate is State)
 				return true; 
			
			return false;
		}
		/// <summary>
		///  Check if we can have an element of type source as the ChildState role in the StateContainsFlowElements relationship
		/// </summary>
		/// <param name="candidate">ModelElement of type FlowElement</param>
		/// <returns>true if the element type is allowed</returns>
		public static bool CanAcceptTarget(ModelElement candidate)
		{
			if (candidate == null)
			{
				return false;
			}
			if (candidate is FlowElement)
 				return true; 
			
			return false;
		}
		/// <summary>
		/// Check to see if we can accept the candidate source and suggested target for the StateContainsFlowElements link. Only called if CanAcceptSource and CanAcceptTarget are true
		/// </summary>
		/// <param name="candidateSource">ModelElement that is the element for the ParentState role in the StateContainsFlowElements</param>
		/// <param name="candidateTarget">ModelElement that is the element for the ChildState role in the StateContainsFlowElements</param>
		/// <returns>true if the candidate source and target are allowed to link</returns>
		public static bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget)
		{
			if (candidateSource == null)
			{
				if (candidateTarget != null)
				{
					throw new ArgumentNullException("candidateSource");
				}
				return false;
			}
			
			
			bool acceptSource = CanAcceptSource(candidateSource);
			// If the source is rejected, or no target has been picked yet, the answer depends on
			// the source alone.
			if (!acceptSource || candidateTarget == null)
			{
				return acceptSource;
			}
			if (candidateSource is State && candidateTarget is FlowElement)
			{
				State parentState = (State)candidateSource;
				FlowElement childState = (FlowElement)candidateTarget;
				// A flow element may have only one parent state, so a target that already has a
				// parent is refused.
				if (childState == null || StateContainsFlowElements.GetLinkToParent(childState) != null)
				{
					return false;
				}
				// The same parent and child may not be linked twice.
				if (childState == null || parentState == null || StateContainsFlowElements.GetLinks(parentState, childState).Count > 0)
				{
					return false;
				}
				return true;
			}
			
			return false;
		}
		/// <summary>
		/// Connect up the elements via a StateContainsFlowElements link
		/// </summary>
		/// <param name="source">The ModelElement that will take the ParentState role for the StateContainsFlowElements link</param>
		/// <param name="target">The ModelElement that will take the ChildState role for the StateContainsFlowElements link</param>
		/// <returns>An ElementLink that is the new StateContainsFlowElements link</returns>
		public static ElementLink Connect(ModelElement source, ModelElement target)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}
			if (target == null)
			{
				throw new ArgumentNullException("target");
			}
			// When the pair is rejected, this falls through to InvalidOperationException and no
			// link is created.
			if (CanAcceptSourceAndTarget(source, target))
			{
			if (source is State && target is FlowElement)
 			{ 
 				State parentState = (State) source;
 				FlowElement childState = (FlowElement) target;
 				ElementLink link = new StateContainsFlowElements(parentState, childState);

				// Ensure unique name if link uses NamingService
				if (DomainClassInfo.HasNameProperty(link))
				{
					DomainClassInfo.SetUniqueName(link);
				}
				return link;
			} 
			
			}
			throw new InvalidOperationException();
		}
	}
}
