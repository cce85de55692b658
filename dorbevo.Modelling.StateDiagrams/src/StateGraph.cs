/*
 * Defines StateGraph, a named model element with a string TargetClass property that owns
 * FlowElements and Comments through StateGraphHasFlowElements and StateGraphHasComments links. The
 * merge overrides let a FlowElement or Comment be merged onto a graph: they link it through the
 * matching relationship and unlink it on disconnect. Writes to TargetClass go through a nested
 * value handler that raises change notifications around the stored value. A validation method that
 * runs on open and load reports elements in the store that share a moniker.
 */
using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Validation;
using System.Diagnostics;
using DslDiagrams = Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.StateDiagrams
{
	#region StateGraph

[DescriptionResource("dorbevo.Modelling.StateDiagrams.StateGraph.Description", typeof(StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
[DisplayNameResource("dorbevo.Modelling.StateDiagrams.StateGraph.DisplayName", typeof(StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
[DomainObjectId("7b1c3e59-c835-468d-9b0d-a0f65efc4448")]
[CLSCompliant(true)]
[ValidationState(ValidationState.Enabled)]
public class StateGraph : NamedElement
{
	/// <summary>
	/// The store identity of this domain class; it matches the DomainObjectId attribute above.
	/// </summary>
	public static readonly Guid DomainClassId = new Guid(0x7b1c3e59, 0xc835, 0x468d, 0x9b, 0x0d, 0xa0, 0xf6, 0x5e, 0xfc, 0x44, 0x48);

	/// <summary>
	/// The id of the TargetClass property, matching its DomainObjectId attribute and reported by
	/// TargetClassPropertyHandler.
	/// </summary>
	public static readonly Guid TargetClassDomainPropertyId = new Guid(0x7bc99648, 0xe832, 0x4bcb, 0xbe, 0x96, 0x36, 0x7f, 0xe9, 0x8f, 0xbf, 0x1c);

	/// <summary>
	/// Backing field for TargetClass; it starts empty rather than null, and the handler is the only
	/// writer.
	/// </summary>
	private string targetClassPropertyStorage = string.Empty;

	/// <summary>
	/// Uses the store's default partition; a null store passes a null partition on to the base
	/// constructor.
	/// </summary>
	public StateGraph(Store store, params PropertyAssignment[] propertyAssignments)
		: this(store != null ? store.DefaultPartition : null, propertyAssignments)
	{
	}

	public StateGraph(Partition partition, params PropertyAssignment[] propertyAssignments)
		: base(partition, propertyAssignments)
	{
	}

	[ValidationMethod(ValidationCategories.Open | ValidationCategories.Load)]
	private void ValidateMonikerAmbiguity(ValidationContext context)
	{
		if (Store.TransactionActive && Store.TransactionManager.CurrentTransaction.TopLevelTransaction.IsSerializing)
		{
			return;
		}

		IDictionary<Guid, IMonikerResolver> monikerResolvers = StateDiagramsSerializationHelper.Instance.GetMonikerResolvers(this.Store);
		foreach (ModelElement element in this.Store.ElementDirectory.AllElements)
		{
			// Resolvers are keyed by domain model id, so elements of a model with no resolver are
			// skipped.
			Guid id = element.GetDomainClass().DomainModel.Id;

			IMonikerResolver monikerResolver = null;
			if (monikerResolvers.TryGetValue(id, out monikerResolver))
			{
				if (monikerResolver != null)
				{
					SimpleMonikerResolver simpleMonikerResolver = monikerResolver as SimpleMonikerResolver;
					if (simpleMonikerResolver != null)
					{
						try
						{
							simpleMonikerResolver.ProcessAddedElement(element);
						}
						catch (AmbiguousMonikerException ambiguousMonikerException)
						{
							// The error is attached to this graph and to the element it clashed
							// with.
							context.LogError(
								string.Format(CultureInfo.CurrentCulture, StateDiagramsDomainModel.SingletonResourceManager.GetString("AmbiguousMoniker"), ambiguousMonikerException.Moniker, SerializationUtilities.GetElementName(element), SerializationUtilities.GetElementName(ambiguousMonikerException.Element)),
								"AmbiguousMoniker",
								this, ambiguousMonikerException.Element);
						}
					}
				}
			}
		}
		// After every element has been processed, each resolver gathered above is disposed and the
		// dictionary is emptied.
		foreach (IMonikerResolver monikerResolver in monikerResolvers.Values)
		{
			SimpleMonikerResolver simpleMonikerResolver = monikerResolver as SimpleMonikerResolver;
			if (simpleMonikerResolver != null)
			{
				simpleMonikerResolver.Dispose();
			}
		}
		monikerResolvers.Clear();
	}

	[DisplayNameResource("dorbevo.Modelling.StateDiagrams.StateGraph/TargetClass.DisplayName", typeof(StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.StateDiagrams.StateGraph/TargetClass.Description", typeof(StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[DomainObjectId("7bc99648-e832-4bcb-be96-367fe98fbf1c")]
	public string TargetClass
	{
		[DebuggerStepThrough]
		get
		{
			return targetClassPropertyStorage;
		}
		[DebuggerStepThrough]
		set
		{
			// The setter goes through the handler so that change events fire; the getter reads the
			// field directly.
			TargetClassPropertyHandler.Instance.SetValue(this, value);
		}
	}

	public virtual LinkedElementCollection<Comment> Comments
	{
		[DebuggerStepThrough]
		get
		{
			// A new collection object is returned on each access. It is a live view of this
			// graph's links, so adding to it creates a link.
			return new LinkedElementCollection<Comment>(this, StateGraphHasComments.StateGraphDomainRoleId);
		}
	}

	public virtual LinkedElementCollection<FlowElement> FlowElements
	{
		[DebuggerStepThrough]
		get
		{
			return new LinkedElementCollection<FlowElement>(this, StateGraphHasFlowElements.StateGraphDomainRoleId);
		}
	}

	/// <summary>
	/// Accepts a prototype whose root class is FlowElement, Comment or a descendant of either. Any
	/// other root, and a null root, falls back to the base decision.
	/// </summary>
	protected override bool CanMerge(ProtoElementBase rootElement, ElementGroupPrototype elementGroupPrototype)
	{
		if (elementGroupPrototype == null) throw new ArgumentNullException("elementGroupPrototype");

		if (rootElement != null)
		{
			DomainClassInfo rootElementDomainInfo = this.Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);

			if (rootElementDomainInfo.IsDerivedFrom(FlowElement.DomainClassId))
			{
				return true;
			}

			if (rootElementDomainInfo.IsDerivedFrom(Comment.DomainClassId))
			{
				return true;
			}
		}
		return base.CanMerge(rootElement, elementGroupPrototype);
	}

	/// <summary>
	/// Adding to the matching collection creates the relationship link; other element types go to
	/// the base.
	/// </summary>
	protected override void MergeRelate(ModelElement sourceElement, ElementGroup elementGroup)
	{
		if (sourceElement == null) throw new ArgumentNullException("sourceElement");

		FlowElement sourceFlowElement = sourceElement as FlowElement;
		if (sourceFlowElement != null)
		{
			this.FlowElements.Add(sourceFlowElement);
			return;
		}

		Comment sourceComment = sourceElement as Comment;
		if (sourceComment != null)
		{
			this.Comments.Add(sourceComment);
			return;
		}

		base.MergeRelate(sourceElement, elementGroup);
	}

	/// <summary>
	/// Removes every link of the matching relationship between this graph and the element, leaving
	/// links of the other kind alone; other element types go to the base.
	/// </summary>
	protected override void MergeDisconnect(ModelElement sourceElement)
	{
		if (sourceElement == null) throw new ArgumentNullException("sourceElement");

		FlowElement sourceFlowElement = sourceElement as FlowElement;
		if (sourceFlowElement != null)
		{
			foreach (ElementLink link in StateGraphHasFlowElements.GetLinks(this, sourceFlowElement))
			{
				link.Delete(StateGraphHasFlowElements.StateGraphDomainRoleId, StateGraphHasFlowElements.FlowElementDomainRoleId);
			}
			return;
		}

		Comment sourceComment = sourceElement as Comment;
		if (sourceComment != null)
		{
			foreach (ElementLink link in StateGraphHasComments.GetLinks(this, sourceComment))
			{
				link.Delete(StateGraphHasComments.StateGraphDomainRoleId, StateGraphHasComments.CommentDomainRoleId);
			}
			return;
		}

		base.MergeDisconnect(sourceElement);
	}

	internal sealed class TargetClassPropertyHandler : DomainPropertyValueHandler<StateGraph, string>
	{
		/// <summary>
		/// One shared instance manages TargetClass for every StateGraph.
		/// </summary>
		public static readonly TargetClassPropertyHandler Instance = new TargetClassPropertyHandler();

		private TargetClassPropertyHandler()
		{
		}

		public sealed override Guid DomainPropertyId
		{
			[DebuggerStepThrough]
			get
			{
				return TargetClassDomainPropertyId;
			}
		}

		public sealed override string GetValue(StateGraph element)
		{
			if (element == null) throw new ArgumentNullException("element");
			return element.targetClassPropertyStorage;
		}

		public sealed override void SetValue(StateGraph element, string newValue)
		{
			if (element == null) throw new ArgumentNullException("element");

			string oldValue = GetValue(element);
			// Uses ordinal string equality, so setting "Order" over "Order" does nothing, while
			// "order" over "Order" counts as a change and fires events.
			if (newValue != oldValue)
			{
				// ValueChanging runs before the field is updated and ValueChanged after, each
				// given both the old and the new value.
				ValueChanging(element, oldValue, newValue);
				element.targetClassPropertyStorage = newValue;
				ValueChanged(element, oldValue, newValue);
			}
		}
	}
	
	#region Custom Code
	#endregion
}
	#endregion
}
