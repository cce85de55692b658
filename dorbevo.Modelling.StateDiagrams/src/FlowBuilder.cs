using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	/// See ConnectionBuilderOverride. Valid roleNames are: "ParentState", "ChildState"
	/// </summary>
	public static class FlowBuilder
	{
		/// <summary>
		/// Check if we can have an element of type source as the ParentState role in the Flow relationship
		/// </summary>
		/// <param name="candidate">ModelElement of type FlowElement</param>
		/// <returns>true if the element type is allowed</returns>
		public static bool CanAcceptSource(ModelElement candidate)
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
		///  Check if we can have an element of type source as the ChildState role in the Flow relationship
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
		/// Check to see if we can accept the candidate source and suggested target for the Flow link. Only called if CanAcceptSource and CanAcceptTarget are true
		/// </summary>
		/// <param name="candidateSource">ModelElement that is the element for the ParentState role in the Flow</param>
		/// <param name="candidateTarget">ModelElement that is the element for the ChildState role in the Flow</param>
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
			if (candidateSource is FlowElement && candidateTarget is FlowElement)
			{
				FlowElement parentState = (FlowElement)candidateSource;
				FlowElement childState = (FlowElement)candidateTarget;
				// Only one Flow link is allowed per ordered pair. Reverse links and self-links,
				// where source equals target, are not rejected here.
				if (childState == null || parentState == null || Flow.GetLinks(parentState, childState).Count > 0)
				{
					return false;
				}
				return true;
			}
			
			return false;
		}
		/// <summary>
		/// Connect up the elements via a Flow link
		/// </summary>
		/// <param name="source">The ModelElement that will take the ParentState role for the Flow link</param>
		/// <param name="target">The ModelElement that will take the ChildState role for the Flow link</param>
		/// <returns>An ElementLink that is the new Flow link</returns>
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
			if (source is FlowElement && target is FlowElement)
 			{ 
 				FlowElement parentState = (FlowElement) source;
 				FlowElement childState = (FlowElement) target;
 				ElementLink link = new Flow(parentState, childState);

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
