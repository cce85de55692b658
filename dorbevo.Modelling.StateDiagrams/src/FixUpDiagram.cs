namespace dorbevo.Modelling.StateDiagrams
{
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	/// <summary>
	/// This AddRule fires when a new node, comment or link is introduced,
	/// and adds a shape representing the new element to the diagrams viewing its StateGraph.
	/// </summary>
	#region State State.ElementAdded FixUpDiagram
	[RuleOn(typeof(State), FireTime=TimeToFire.TopLevelCommit, Priority=300020, InitiallyDisabled=true)]
	#endregion // State State.ElementAdded FixUpDiagram
	[RuleOn(typeof(EndPoint), FireTime=TimeToFire.TopLevelCommit, Priority=300020, InitiallyDisabled=true)]
	#region CommentReferencesSubjects CommentReferencesSubjects.ElementAdded FixUpDiagram
	[RuleOn(typeof(CommentReferencesSubjects), FireTime=TimeToFire.TopLevelCommit, Priority=300100, InitiallyDisabled=true)]
	#endregion // CommentReferencesSubjects CommentReferencesSubjects.ElementAdded FixUpDiagram
	#region StartPoint StartPoint.ElementAdded FixUpDiagram
	[RuleOn(typeof(StartPoint), FireTime=TimeToFire.TopLevelCommit, Priority=300020, InitiallyDisabled=true)]
	#endregion // StartPoint StartPoint.ElementAdded FixUpDiagram
	#region Synchronization Synchronization.ElementAdded FixUpDiagram
	[RuleOn(typeof(Synchronization), FireTime=TimeToFire.TopLevelCommit, Priority=300020, InitiallyDisabled=true)]
	#endregion // Synchronization Synchronization.ElementAdded FixUpDiagram
	#region Comment Comment.ElementAdded FixUpDiagram
	[RuleOn(typeof(Comment), FireTime=TimeToFire.TopLevelCommit, Priority=300020, InitiallyDisabled=true)]
	#endregion // Comment Comment.ElementAdded FixUpDiagram
	#region ConditionState ConditionState.ElementAdded FixUpDiagram
	[RuleOn(typeof(ConditionState), FireTime=TimeToFire.TopLevelCommit, Priority=300020, InitiallyDisabled=true)]
	#endregion // ConditionState ConditionState.ElementAdded FixUpDiagram
	#region Flow Flow.ElementAdded FixUpDiagram
	[RuleOn(typeof(Flow), FireTime=TimeToFire.TopLevelCommit, Priority=300100, InitiallyDisabled=true)]
	#endregion // Flow Flow.ElementAdded FixUpDiagram
	internal sealed class FixUpDiagram : AddRule
	{
		/// <summary>
		/// ElementAdded event handler.
		/// </summary>
		/// <param name="e">Event args</param>
		public override void ElementAdded(ElementAddedEventArgs e)
		{
			// The rule framework always passes arguments, so this guard only matters when the
			// handler is called directly.
			if(e == null)
			{
				throw new global::System.ArgumentNullException("e");
			}
			ModelElement element = e.ModelElement;
			// An element created and deleted inside the same top-level transaction still raises
			// this rule at commit, and no shape should be made for it.
			if(element.IsDeleted)
			{
				return;
			}
			ModelElement parentElement;
			ElementLink link;
			// Links are tested first because a link's parent is found from the shapes of its two
			// ends, not from a domain owner.
			if(null != (link = element as ElementLink))
			{
				parentElement = GetParentForRelationship(link);
			}
			else if(null != (element as ConditionState))
			{
				parentElement = GetParentForConditionState(element as ConditionState);
			}
			else if(null != (element as State))
			{
				parentElement = GetParentForState(element as State);
			}
			else if(null != (element as StartPoint))
			{
				parentElement = GetParentForStartPoint(element as StartPoint);
			}
			else if(null != (element as Synchronization))
			{
				parentElement = GetParentForSynchronization(element as Synchronization);
			}
			else if(null != (element as EndPoint))
			{
				parentElement = GetParentForEndPoint(element as EndPoint);
			}
			else if(null != (element as Comment))
			{
				parentElement = GetParentForComment(element as Comment);
			}
			else
			{
				// Any other element type gets no parent, so no shape is created for it.
				parentElement = null;
			}
			// A node or comment that is not yet owned by a StateGraph has no parent here, and
			// fixup is skipped rather than putting a shape on an unrelated diagram.
			if(null != parentElement)
			{
				// The parent passed here decides which diagram or swimlane receives the new shape
				// or connector.
				Diagram.FixUpDiagram(parentElement, element);
			}
		}

		/// <summary>
		/// Return the element to check fixup against for the specified Comment root.
		/// </summary>
		/// <param name="root">Element root</param>
		/// <returns>Parent element to target attached relationships and shapes</returns>
		public static StateGraph GetParentForComment(Comment root)
		{
			// The result is null when the comment has not been embedded in a StateGraph yet.
			StateGraph retVal = root.StateGraph;
			return (null == retVal) ? null : retVal;
		}

		/// <summary>
		/// Return the element to check fixup against for the specified EndPoint root.
		/// </summary>
		/// <param name="root">Element root</param>
		/// <returns>Parent element to target attached relationships and shapes</returns>
		public static StateGraph GetParentForEndPoint(FlowElement root)
		{
			// All the node helpers take FlowElement, so they read the same StateGraph role
			// whatever the concrete node type is.
			StateGraph retVal = root.StateGraph;
			return (null == retVal) ? null : retVal;
		}

		/// <summary>
		/// Return the element to check fixup against for the specified StartPoint root.
		/// </summary>
		/// <param name="root">Element root</param>
		/// <returns>Parent element to target attached relationships and shapes</returns>
		public static StateGraph GetParentForStartPoint(FlowElement root)
		{
			StateGraph retVal = root.StateGraph;
			return (null == retVal) ? null : retVal;
		}

		/// <summary>
		/// Return the element to check fixup against for the specified Synchronization root.
		/// </summary>
		/// <param name="root">Element root</param>
		/// <returns>Parent element to target attached relationships and shapes</returns>
		public static StateGraph GetParentForSynchronization(FlowElement root)
		{
			StateGraph retVal = root.StateGraph;
			return (null == retVal) ? null : retVal;
		}

		/// <summary>
		/// Return the element to check fixup against for the specified ConditionState root.
		/// </summary>
		/// <param name="root">Element root</param>
		/// <returns>Parent element to target attached relationships and shapes</returns>
		public static StateGraph GetParentForConditionState(FlowElement root)
		{
			StateGraph retVal = root.StateGraph;
			return (null == retVal) ? null : retVal;
		}

		/// <summary>
		/// Return the element to check fixup against for the specified State root.
		/// </summary>
		/// <param name="root">Element root</param>
		/// <returns>Parent element to target attached relationships and shapes</returns>
		public static StateGraph GetParentForState(FlowElement root)
		{
			StateGraph retVal = root.StateGraph;
			return (null == retVal) ? null : retVal;
		}

		/// <summary>
		/// Return the element to check fixup against for the specified relationship: the model
		/// element of the nearest diagram or swimlane that encloses the shapes of both ends.
		/// </summary>
		/// <param name="elementLink">The ElementLink instance subclass to map.</param>
		/// <returns>Parent element to target attached relationships and shapes</returns>
		private static ModelElement GetParentForRelationship(ElementLink elementLink)
		{
			// A binary link has exactly two role players; any other count is treated as having no
			// parent.
			global::System.Collections.ObjectModel.ReadOnlyCollection<ModelElement> linkedElements = elementLink.LinkedElements;
			if(linkedElements.Count == 2)
			{
				// An end may already be a shape, as with links between shapes; otherwise its first
				// shape presentation is used.
				ShapeElement shape1 = linkedElements[0] as ShapeElement;
				ShapeElement shape2 = linkedElements[1] as ShapeElement;
				if(shape1 == null)
				{
					// Only the first shape found is used, so when an element appears on several
					// diagrams the connector's parent comes from whichever presentation is listed
					// first.
					LinkedElementCollection<PresentationElement> presentationElements = PresentationViewsSubject.GetPresentation(linkedElements[0]);
					foreach(PresentationElement p in presentationElements)
					{
						ShapeElement shape = p as ShapeElement;
						if(shape != null)
						{
							shape1 = shape;
							break;
						}
					}
				}
				if(shape2 == null)
				{
					LinkedElementCollection<PresentationElement> presentationElements = PresentationViewsSubject.GetPresentation(linkedElements[1]);
					foreach(PresentationElement p in presentationElements)
					{
						ShapeElement shape = p as ShapeElement;
						if(shape != null)
						{
							shape2 = shape;
							break;
						}
					}
				}
				// If either end has no shape yet, the connector cannot be placed, so no fixup is
				// done.
				if(null == shape1 || null == shape2)
				{
					return null;
				}
				// Find common ancestor
				ShapeElement ancestor = shape1.ParentShape;
				// Walks up from shape1's parent and stops at the first ancestor that is shape2's
				// parent or one of its ancestors. For example, with shape1 under swimlane A inside
				// diagram D and shape2 directly under D, the loop stops at D.
				for(; ancestor != null && ancestor != shape2.ParentShape; ancestor = ancestor.ParentShape)
				{
					ShapeElement shape2Ancestor = shape2.ParentShape;
					while(shape2Ancestor != null && shape2Ancestor != ancestor)
					{
						shape2Ancestor = shape2Ancestor.ParentShape;
					}
					// Each ancestor step rescans shape2's whole parent chain, so cost grows with
					// the product of the two nesting depths.
					if(shape2Ancestor == ancestor)
					{
						break;
					}
				}
				// Return the enclosing diagram or swimlane
				while(ancestor != null && !(ancestor is Diagram || ancestor is SwimlaneShape))
				{
					ancestor = ancestor.ParentShape;
				}
				// The model element of the diagram or swimlane is returned, because
				// Diagram.FixUpDiagram works on the parent model element.
				return (null == ancestor) ? null : ancestor.ModelElement;
			}
			return null;
		}
	}
}
