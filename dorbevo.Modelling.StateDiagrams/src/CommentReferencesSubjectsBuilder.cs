using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	/// See ConnectionBuilderOverride. Valid roleNames are: "Subjects", "Comments"
	/// </summary>
	public static class CommentReferencesSubjectsBuilder
	{
		/// <summary>
		/// Check if we can have an element of type source as the Comments role in the CommentReferencesSubjects relationship
		/// </summary>
		/// <param name="candidate">ModelElement of type Comment</param>
		/// <returns>true if the element type is allowed</returns>
		public static bool CanAcceptSource(ModelElement candidate)
		{
			if (candidate == null)
			{
				return false;
			}
			if (candidate is Comment)
 				return true; 
			
			return false;
		}
		/// <summary>
		///  Check if we can have an element of type source as the Subjects role in the CommentReferencesSubjects relationship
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
		/// Check to see if we can accept the candidate source and suggested target for the CommentReferencesSubjects link. Only called if CanAcceptSource and CanAcceptTarget are true
		/// </summary>
		/// <param name="candidateSource">ModelElement that is the element for the Comment role in the CommentReferencesSubjects</param>
		/// <param name="candidateTarget">ModelElement that is the element for the Subject role in the CommentReferencesSubjects</param>
		/// <returns>true if the candidate source and target are allowed to link</returns>
		public static bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget)
		{
			if (candidateSource == null)
			{
				// A null source is allowed only while the target is also null; a target without a
				// source throws.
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
			if (candidateSource is Comment && candidateTarget is FlowElement)
			{
				Comment comment = (Comment)candidateSource;
				FlowElement flowElement = (FlowElement)candidateTarget;
				// A comment may be linked to a given flow element only once; an existing link
				// blocks a duplicate.
				if (flowElement == null || comment == null || CommentReferencesSubjects.GetLinks(comment, flowElement).Count > 0)
				{
					return false;
				}
				return true;
			}
			
			return false;
		}
		/// <summary>
		/// Connect up the elements via a CommentReferencesSubjects link
		/// </summary>
		/// <param name="source">The ModelElement that will take the Comment role for the CommentReferencesSubjects link</param>
		/// <param name="target">The ModelElement that will take the Subject role for the CommentReferencesSubjects link</param>
		/// <returns>An ElementLink that is the new CommentReferencesSubjects link</returns>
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
			if (source is Comment && target is FlowElement)
 			{ 
 				Comment comment = (Comment) source;
 				FlowElement flowElement = (FlowElement) target;
 				ElementLink link = new CommentReferencesSubjects(comment, flowElement);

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
