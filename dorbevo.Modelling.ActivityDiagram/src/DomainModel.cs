//------------------------------------------------------------------------------
// The domain specific language code.
// Domain-Specific Language, Version= 1.0
//
//     Changes to this file may cause incorrect behavior and will be lost if
//     the code is regenerated.
//------------------------------------------------------------------------------
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Resources;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Diagrams.GraphObject;
using Microsoft.VisualStudio.Modeling.Validation;
namespace dorbevo.Modelling.ActivityDiagram
{
	/// <summary>
	/// Defines the activity-diagram model's element classes on the Visual Studio Modeling store. An
	/// abstract named base supplies Name and Description, and a FlowGraph root owns actors and
	/// comments. Abstract flow elements are joined by flows and object flows, and Task and
	/// StartPoint are the concrete node classes. Each domain property keeps its value in a private
	/// field, but its setter goes through a singleton value handler, which raises change
	/// notifications only when the value actually differs. Relationships are exposed as collection
	/// views or single linked elements keyed by role IDs, and the merge overrides decide which
	/// dropped elements are accepted and which links are created or deleted. FlowGraph also checks,
	/// on open and load, that no two elements in the store resolve to the same moniker.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[DomainObjectId("c171988f-7ddf-44bd-bb39-d024421546a1")]
	[DisplayNameResource("dorbevo.Modelling.ActivityDiagram.NamedElement.DisplayName", typeof(ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.ActivityDiagram.NamedElement.Description", typeof(ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DebuggerDisplay("{GetType().Name,nq} (Name = {namePropertyStorage})")]
	public abstract class NamedElement : ModelElement
	{
		#region Constructor
		/// <summary>
		/// NamedElement domain class constructor.
		/// <param name="partition">Partition where this element is to be created</param>
		/// </summary>
		protected NamedElement(Partition partition, PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Domain Properties
		/// <summary>
		/// Domain Class Id for the element using this property
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0xc171988f, 0x7ddf, 0x44bd, 0xbb, 0x39, 0xd0, 0x24, 0x42, 0x15, 0x46, 0xa1);
		/// <summary>
		/// Domain Property Id for Name
		/// </summary>
		public static readonly Guid NameDomainPropertyId = new Guid(0x2e00ab63, 0x9907, 0x467f, 0x95, 0xfa, 0xbf, 0xef, 0x65, 0xc7, 0x63, 0xe7);
		/// <summary>
		/// Name is marked as the element-name property through ElementName and is edited with a
		/// multiline string editor in the property grid; its value lives in namePropertyStorage,
		/// while writes go through NamePropertyHandler.
		/// </summary>
		[DomainObjectId("2e00ab63-9907-467f-95fa-bfef65c763e7")]
		[DefaultValue("")]
		[Editor(typeof(global::System.ComponentModel.Design.MultilineStringEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
		[ElementName]
		[DisplayNameResource("dorbevo.Modelling.ActivityDiagram.NamedElement/Name.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.ActivityDiagram.NamedElement/Name.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		public string Name
		{
			[DebuggerStepThrough]
			get
			{
				// The getter reads the field directly and does not go through the handler.
				return this.namePropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				// Writing through the handler instead of the field lets it compare the new value
				// with the old one and raise ValueChanging and ValueChanged; assigning
				// namePropertyStorage directly would skip both notifications.
				NamedElement.NamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// Starts as the empty string, matching the DefaultValue attribute, so a new element holds
		/// null only if null is set explicitly.
		/// </summary>
		private string namePropertyStorage = string.Empty;
		/// <summary>
		/// Singleton handler that binds the Name property ID to namePropertyStorage, so the
		/// modeling library can read and write the property by ID as well as through the Name
		/// accessor.
		/// </summary>
		internal sealed class NamePropertyHandler : DomainPropertyValueHandler<NamedElement, string>
		{
			/// <summary>
			/// The constructor is private, so Instance is the only handler object for this
			/// property.
			/// </summary>
			private NamePropertyHandler()
			{
			}
			/// <summary>
			/// Returns the ID that identifies Name in the handler's change notifications.
			/// </summary>
			public sealed override Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get
				{
					return NamedElement.NameDomainPropertyId;
				}
			}
			public sealed override string GetValue(NamedElement element)
			{
				// A null element is rejected before any field is touched.
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				return element.namePropertyStorage;
			}
			public sealed override void SetValue(NamedElement element, string newValue)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				// Reads the current value through GetValue, which applies the same null check
				// again.
				string oldValue = GetValue(element);
				// String equality compares the text: setting "Start" over "Start" does nothing and
				// raises no events, while null and the empty string count as different values, so
				// switching between them is a change.
				if (newValue != oldValue)
				{
					// The order matters: ValueChanging runs while the element still holds
					// oldValue, and ValueChanged runs after newValue has been stored.
					this.ValueChanging(element, oldValue, newValue);
					element.namePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			/// <summary>
			/// Created once, when the class is initialised, and shared by every NamedElement
			/// instance.
			/// </summary>
			public static readonly NamedElement.NamePropertyHandler Instance = new NamedElement.NamePropertyHandler();
		}
		/// <summary>
		/// Domain Property Id for Description
		/// </summary>
		public static readonly Guid DescriptionDomainPropertyId = new Guid(0x0ed4783b, 0x7442, 0x49cb, 0xbf, 0xf5, 0x37, 0x38, 0x11, 0xe7, 0xd4, 0x1d);
		/// <summary>
		/// Description has no DefaultValue attribute, but like Name it starts as the empty string
		/// and is edited with the multiline editor.
		/// </summary>
		[DomainObjectId("0ed4783b-7442-49cb-bff5-373811e7d41d")]
		[Editor(typeof(global::System.ComponentModel.Design.MultilineStringEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
		[DescriptionResource("dorbevo.Modelling.ActivityDiagram.NamedElement/Description.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("dorbevo.Modelling.ActivityDiagram.NamedElement/Description.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		public string Description
		{
			[DebuggerStepThrough]
			get
			{
				return this.descriptionPropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				// The same handler-based write as Name, so an unchanged value raises no
				// notifications.
				NamedElement.DescriptionPropertyHandler.Instance.SetValue(this, value);
			}
		}
		private string descriptionPropertyStorage = string.Empty;
		internal sealed class DescriptionPropertyHandler : DomainPropertyValueHandler<NamedElement, string>
		{
			private DescriptionPropertyHandler()
			{
			}
			public sealed override Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get
				{
					return NamedElement.DescriptionDomainPropertyId;
				}
			}
			public sealed override string GetValue(NamedElement element)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				return element.descriptionPropertyStorage;
			}
			public sealed override void SetValue(NamedElement element, string newValue)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				string oldValue = GetValue(element);
				// Same rule as Name: equal text is a no-op, and only a real change raises
				// ValueChanging and ValueChanged around the field write.
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.descriptionPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			public static readonly NamedElement.DescriptionPropertyHandler Instance = new NamedElement.DescriptionPropertyHandler();
		}
		#endregion
	}
	#region FlowGraph domain class
	/// <summary>
	/// The directed graph
	/// </summary>
	[global::System.CLSCompliant(true)]
	[DomainObjectId("64c43c76-dff0-4795-86ab-71e5ae2b68f8")]
	[DisplayNameResource("dorbevo.Modelling.ActivityDiagram.FlowGraph.DisplayName", typeof(ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.ActivityDiagram.FlowGraph.Description", typeof(ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[ValidationState(ValidationState.Enabled)]
	public class FlowGraph : NamedElement
	{
		#region Constructor, domain properties
		/// <summary>
		/// Holds the same identifier as the DomainObjectId attribute on the class; the CanMerge
		/// checks compare class IDs like this one with IsDerivedFrom.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0x64c43c76, 0xdff0, 0x4795, 0x86, 0xab, 0x71, 0xe5, 0xae, 0x2b, 0x68, 0xf8);
		/// <summary>
		/// FlowGraph domain class constructor.
		/// <param name="store">Store where the element is to be created</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		/// </summary>
		public FlowGraph(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}
		/// <summary>
		/// FlowGraph domain class constructor.
		/// <param name="partition">Partition where the element is to be created</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		/// </summary>
		public FlowGraph(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Role accessor properties
		/// <summary>
		/// Each get builds a new view over the FlowGraphHasComments links in which this graph plays
		/// the FlowGraph role; adding to or removing from it creates or deletes links in the store
		/// rather than changing a cached list.
		/// </summary>
		public virtual LinkedElementCollection<Comment> Comments
		{
			[DebuggerStepThrough]
			get
			{
				return new LinkedElementCollection<Comment>((ModelElement)this, global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments.FlowGraphDomainRoleId);
			}
		}
		/// <summary>
		/// The same kind of view over the FlowGraphHasActors links; MergeRelate adds dropped actors
		/// through it.
		/// </summary>
		public virtual LinkedElementCollection<Actor> Actors
		{
			[DebuggerStepThrough]
			get
			{
				return new LinkedElementCollection<Actor>((ModelElement)this, global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors.FlowGraphDomainRoleId);
			}
		}
		#endregion
		#region Merge, Abstract Merge
		/// <summary>
		/// Accepts a prototype whose root is an Actor, a Comment, or a class derived from either;
		/// any other root, and a null root, is left to the base rule.
		/// </summary>
		protected override bool CanMerge(ProtoElementBase rootElement, ElementGroupPrototype elementGroupPrototype)
		{
			// A null prototype throws even when rootElement is null.
			if (elementGroupPrototype == null)
			{
				throw new ArgumentNullException("elementGroupPrototype");
			}
			if (rootElement != null)
			{
				// Looks up the class info by ID, so IsDerivedFrom also accepts subclasses, and a
				// class derived from Comment passes the second test.
				DomainClassInfo rootElementClass = this.Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);
				if (rootElementClass.IsDerivedFrom(global::dorbevo.Modelling.ActivityDiagram.Actor.DomainClassId))
				{
					return true;
				}
				if (rootElementClass.IsDerivedFrom(global::dorbevo.Modelling.ActivityDiagram.Comment.DomainClassId))
				{
					return true;
				}
			}
			return base.CanMerge(rootElement, elementGroupPrototype);
		}
		/// <summary>
		/// Links a merged element to this graph: an Actor goes into Actors, a Comment goes into
		/// Comments, and only elements of other kinds reach the base.
		/// </summary>
		protected override void MergeRelate(ModelElement sourceElement, ElementGroup elementGroup)
		{
			if (sourceElement == null)
			{
				throw new ArgumentNullException("sourceElement");
			}
			{
				// Actor is tested before Comment; an element that is neither makes both casts
				// return null and falls through to base.MergeRelate.
				global::dorbevo.Modelling.ActivityDiagram.Actor sourceActor = sourceElement as global::dorbevo.Modelling.ActivityDiagram.Actor;
				if (sourceActor != null)
				{
					this.Actors.Add(sourceActor);
					return;
				}
				global::dorbevo.Modelling.ActivityDiagram.Comment sourceComment = sourceElement as global::dorbevo.Modelling.ActivityDiagram.Comment;
				if (sourceComment != null)
				{
					this.Comments.Add(sourceComment);
					return;
				}
			}
			base.MergeRelate(sourceElement, elementGroup);
		}
		/// <summary>
		/// Undoes MergeRelate by deleting the links to the element instead of adding them; as with
		/// MergeRelate, only elements of other kinds reach the base.
		/// </summary>
		protected override void MergeDisconnect(ModelElement sourceElement)
		{
			if (sourceElement == null)
			{
				throw new ArgumentNullException("sourceElement");
			}
			{
				global::dorbevo.Modelling.ActivityDiagram.Actor sourceActor = sourceElement as global::dorbevo.Modelling.ActivityDiagram.Actor;
				if (sourceActor != null)
				{
					// Every link between this graph and the actor is deleted, however many
					// GetLinks returns.
					foreach (ElementLink link in global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors.GetLinks(this, sourceActor)) {
						// Both role IDs are passed to Delete as roles across which the deletion is
						// not propagated, so removing the link does not delete the graph or the
						// actor.
						link.Delete(global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors.FlowGraphDomainRoleId, global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors.ActorDomainRoleId);
					}
					return;
				}

				global::dorbevo.Modelling.ActivityDiagram.Comment sourceComment = sourceElement as global::dorbevo.Modelling.ActivityDiagram.Comment;
				if (sourceComment != null)
				{
					foreach (ElementLink link in global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments.GetLinks(this, sourceComment)) {
						link.Delete(global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments.FlowGraphDomainRoleId, global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments.CommentDomainRoleId);
					}
					return;
				}
			}
			base.MergeDisconnect(sourceElement);
		}
		#endregion
		#region Validation methods
		/// <summary>
		/// Runs when the model is opened or loaded, as set by the ValidationMethod categories.
		/// </summary>
		[ValidationMethod(ValidationCategories.Open | ValidationCategories.Load)]
		private void ValidateMonikerAmbiguity(ValidationContext context)
		{
			// While the top-level transaction is serializing, the check returns at once without
			// looking at any element.
			if (this.Store.TransactionActive && this.Store.TransactionManager.CurrentTransaction.TopLevelTransaction.IsSerializing)
			{
				return;
			}
			// Holds one resolver per domain model ID, obtained from the serialization helper for
			// this store.
			IDictionary<Guid, IMonikerResolver> monikerResolvers = ActivitySerializationHelper.Instance.GetMonikerResolvers(this.Store);
			// Walks every element in the store, not only those linked to this graph.
			foreach (ModelElement elem in this.Store.ElementDirectory.AllElements)
			{
				Guid domainModelId = elem.GetDomainClass().DomainModel.Id;
				IMonikerResolver monikerResolver;
				// TryGetValue leaves monikerResolver null when the element's domain model has no
				// resolver, and such elements are skipped; resolvers that are not a
				// SimpleMonikerResolver are skipped too.
				monikerResolvers.TryGetValue(domainModelId, out monikerResolver);
				if (monikerResolver != null)
				{
					SimpleMonikerResolver simpleResolver = monikerResolver as SimpleMonikerResolver;
					if (simpleResolver != null)
					{
						try
						{
							// Elements are registered with their resolver one at a time, and a
							// moniker clash surfaces as AmbiguousMonikerException.
							simpleResolver.ProcessAddedElement(elem);
						}
						catch (AmbiguousMonikerException e)
						{
							// Logs one error per clash under the code AmbiguousMoniker, with a
							// message giving the moniker and both element names and with this
							// graph and the clashing element as targets; the loop then goes on
							// with the next element.
							context.LogError(
								String.Format(CultureInfo.CurrentCulture, global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel.SingletonResourceManager.GetString("AmbiguousMoniker"), e.Moniker, SerializationUtilities.GetElementName(elem), SerializationUtilities.GetElementName(e.Element)),
								"AmbiguousMoniker",
								this,
								e.Element);
						}
					}
				}
			}
			// After the scan, each simple resolver is disposed and the dictionary is emptied;
			// resolvers of other types are left undisposed.
			foreach (IMonikerResolver monikerResolver in monikerResolvers.Values)
			{
				SimpleMonikerResolver simpleResolver = monikerResolver as SimpleMonikerResolver;
				if (simpleResolver != null)
				{
					simpleResolver.Dispose();
				}
			}
			monikerResolvers.Clear();
		}
		#endregion
	}
	#endregion
	#region FlowElement domain class
	/// <summary>
	/// Abstract base for the nodes in control flow; it exposes the incoming and outgoing Flow
	/// links, the comments that reference the node, and the single actor it belongs to.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[DomainObjectId("a02bf4e3-0d70-49b5-ad02-050f1fa42aaf")]
	[DisplayNameResource("dorbevo.Modelling.ActivityDiagram.FlowElement.DisplayName", typeof(ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.ActivityDiagram.FlowElement.Description", typeof(ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	public abstract class FlowElement : NamedElement
	{
		#region Constructor, domain properties
		/// <summary>
		/// FlowElement domain class constructor.
		/// <param name="partition">Partition where the element is to be created</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		/// </summary>
		protected FlowElement(Partition partition, PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		/// <summary>
		/// Has the same value as the class's DomainObjectId attribute, since 0xd70 equals 0x0d70.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0xa02bf4e3, 0xd70, 0x49b5, 0xad, 0x2, 0x5, 0xf, 0x1f, 0xa4, 0x2a, 0xaf);
		#endregion
		#region Role accessor properties
		/// <summary>
		/// The role ID passed is the one this element plays: as the FlowFrom end, the view holds
		/// the elements it flows to. For a flow from a StartPoint to a Task, StartPoint.FlowTo
		/// contains the Task.
		/// </summary>
		public virtual LinkedElementCollection<FlowElement> FlowTo
		{
			[DebuggerStepThrough]
			get
			{
				return new LinkedElementCollection<FlowElement>((ModelElement)this, global::dorbevo.Modelling.ActivityDiagram.Flow.FlowFromDomainRoleId);
			}
		}
		/// <summary>
		/// Mirror of FlowTo: this element plays the FlowTo role, so the view holds its
		/// predecessors, and in the same example Task.FlowFrom contains the StartPoint.
		/// </summary>
		public virtual LinkedElementCollection<FlowElement> FlowFrom
		{
			[DebuggerStepThrough]
			get
			{
				return new LinkedElementCollection<FlowElement>((ModelElement)this, global::dorbevo.Modelling.ActivityDiagram.Flow.FlowToDomainRoleId);
			}
		}
		/// <summary>
		/// Holds the comments whose CommentReferencesSubjects link names this element as the
		/// subject.
		/// </summary>
		public virtual LinkedElementCollection<Comment> Comments
		{
			[DebuggerStepThrough]
			get
			{
				return new LinkedElementCollection<Comment>((ModelElement)this, global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects.SubjectDomainRoleId);
			}
		}
		/// <summary>
		/// There is at most one actor, and the getter returns null when no ActorHasFlowElements
		/// link exists; MergeRelate and MergeDisconnect need this link to reach the graph.
		/// </summary>
		public virtual Actor Actor
		{
			[DebuggerStepThrough]
			get
			{
				return DomainRoleInfo.GetLinkedElement((ModelElement)this, ActorHasFlowElements.FlowElementDomainRoleId) as Actor;
			}
			[DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetLinkedElement((ModelElement)this, ActorHasFlowElements.FlowElementDomainRoleId, value);
			}
		}
		#endregion
		#region Merge, Abstract Merge
		/// <summary>
		/// Accepts only Comment roots, including subclasses; other roots go to the base rule.
		/// </summary>
		protected override bool CanMerge(ProtoElementBase rootElement, ElementGroupPrototype elementGroupPrototype)
		{
			if (elementGroupPrototype == null)
			{
				throw new ArgumentNullException("elementGroupPrototype");
			}
			if (rootElement != null)
			{
				DomainClassInfo rootElementClass = this.Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);
				if (rootElementClass.IsDerivedFrom(global::dorbevo.Modelling.ActivityDiagram.Comment.DomainClassId))
				{
					return true;
				}
			}
			return base.CanMerge(rootElement, elementGroupPrototype);
		}
		/// <summary>
		/// A merged Comment gets two links: it is added to the Comments of the graph reached
		/// through this element's Actor, and to this element's own Comments as a reference.
		/// </summary>
		protected override void MergeRelate(ModelElement sourceElement, ElementGroup elementGroup)
		{
			if (sourceElement == null)
			{
				throw new ArgumentNullException("sourceElement");
			}
			global::dorbevo.Modelling.ActivityDiagram.Comment sourceComment = sourceElement as global::dorbevo.Modelling.ActivityDiagram.Comment;
			if (sourceComment != null)
			{
				// The null-conditional access gives null both when Actor is missing and when the
				// actor has no FlowGraph.
				global::dorbevo.Modelling.ActivityDiagram.FlowGraph flowGraph = this.Actor?.@FlowGraph;
				if (flowGraph == null)
				{
					// Throws instead of merging when the path to the graph is broken, so a flow
					// element that is not under an actor in a graph cannot take a comment.
					throw new InvalidOperationException("Null encountered while traversing path 'ActorHasFlowElements.Actor/!Actor/FlowGraphHasActors.FlowGraph/!FlowGraph/FlowGraphHasComments.Comments'.");
				}
				// The graph link is created before the reference link from this element.
				flowGraph.@Comments.Add(sourceComment);
				this.Comments.Add(sourceComment);
				return;
			}
			base.MergeRelate(sourceElement, elementGroup);
		}
		/// <summary>
		/// Reverses MergeRelate with the same null check on the path to the graph: it deletes the
		/// graph's links to the comment first, then this element's reference links.
		/// </summary>
		protected override void MergeDisconnect(ModelElement sourceElement)
		{
			if (sourceElement == null)
			{
				throw new ArgumentNullException("sourceElement");
			}
			global::dorbevo.Modelling.ActivityDiagram.Comment sourceComment = sourceElement as global::dorbevo.Modelling.ActivityDiagram.Comment;
			if (sourceComment != null)
			{
				global::dorbevo.Modelling.ActivityDiagram.FlowGraph flowGraph = this.Actor?.@FlowGraph;
				if (flowGraph == null)
				{
					throw new InvalidOperationException("Null encountered while traversing path 'ActorHasFlowElements.Actor/!Actor/FlowGraphHasActors.FlowGraph/!FlowGraph/FlowGraphHasComments.Comments'.");
				}
				// Every link between the graph and the comment is removed, not just one.
				foreach (ElementLink link in global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments.GetLinks(flowGraph, sourceComment))
				{
					link.Delete(global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments.FlowGraphDomainRoleId, global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments.CommentDomainRoleId);
				}
				// The comment is passed first and this element second; deletion is not propagated
				// across either role, so both elements remain.
				foreach (ElementLink link in global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects.GetLinks(sourceComment, this))
				{
					link.Delete(global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects.SubjectDomainRoleId, global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects.CommentDomainRoleId);
				}
				return;
			}
			base.MergeDisconnect(sourceElement);
		}
		#endregion
	}
	#endregion
	#region ObjectFlowElement domain class
	/// <summary>
	/// Abstract flow element that can also be connected by ObjectFlow links, in addition to the
	/// ordinary flows it inherits.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[DomainObjectId("0a42afae-19cd-453b-88ac-4c71c3395652")]
	[DisplayNameResource("dorbevo.Modelling.ActivityDiagram.ObjectFlowElement.DisplayName", typeof(ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.ActivityDiagram.ObjectFlowElement.Description", typeof(ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	public abstract class ObjectFlowElement : FlowElement
	{
		#region Constructor, domain properties
		/// <summary>
		/// ObjectFlowElement domain class constructor.
		/// <param name="partition">Partition where the element is to be created</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		/// </summary>
		protected ObjectFlowElement(Partition partition, PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		public static readonly Guid DomainClassId = new Guid(0x0a42afae, 0x19cd, 0x453b, 0x88, 0xac, 0x4c, 0x71, 0xc3, 0x39, 0x56, 0x52);
		#endregion
		#region Role accessor properties
		/// <summary>
		/// This element plays the ObjectFlowTo role, so the view holds the elements whose object
		/// flow leads into it.
		/// </summary>
		public virtual LinkedElementCollection<ObjectFlowElement> ObjectFlowFrom
		{
			[DebuggerStepThrough]
			get
			{
				return new LinkedElementCollection<ObjectFlowElement>((ModelElement)this, global::dorbevo.Modelling.ActivityDiagram.ObjectFlow.ObjectFlowToDomainRoleId);
			}
		}
		/// <summary>
		/// The opposite of ObjectFlowFrom: the view holds the targets of this element's object
		/// flows.
		/// </summary>
		public virtual LinkedElementCollection<ObjectFlowElement> ObjectFlowTo
		{
			[DebuggerStepThrough]
			get
			{
				return new LinkedElementCollection<ObjectFlowElement>((ModelElement)this, global::dorbevo.Modelling.ActivityDiagram.ObjectFlow.ObjectFlowFromDomainRoleId);
			}
		}
		#endregion
	}
	#endregion
	#region Task domain class
	/// <summary>
	/// Concrete object-flow node that adds a NestedDiagram string and a Sort value to the inherited
	/// name, flows and links.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[DomainObjectId("c40565ff-b3d5-4c24-96bd-41c4ee7d4e77")]
	[DisplayNameResource("dorbevo.Modelling.ActivityDiagram.Task.DisplayName", typeof(ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.ActivityDiagram.Task.Description", typeof(ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	public class Task : ObjectFlowElement
	{
		#region Constructor, domain properties
		/// <summary>
		/// Has the same value as the Task class's DomainObjectId attribute.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0xc40565ff, 0xb3d5, 0x4c24, 0x96, 0xbd, 0x41, 0xc4, 0xee, 0x7d, 0x4e, 0x77);
		/// <summary>
		/// Task domain class constructor.
		/// <param name="store">Store where the element is to be created</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		/// </summary>
		public Task(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}
		/// <summary>
		/// Task domain class constructor.
		/// <param name="partition">Partition where the element is to be created</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		/// </summary>
		public Task(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		/// <summary>
		/// Domain Property Id for NestedDiagram
		/// </summary>
		public static readonly Guid NestedDiagramDomainPropertyId = new Guid(0x82add894, 0xc261, 0x41fa, 0xaf, 0xb1, 0x40, 0x9, 0x6e, 0x90, 0xc, 0xfe);
		/// <summary>
		/// NestedDiagram is a plain string with an empty default; nothing in this class interprets
		/// its content.
		/// </summary>
		[DomainObjectId("82add894-c261-41fa-afb1-40096e900cfe")]
		[DefaultValue("")]
		[DescriptionResource("dorbevo.Modelling.ActivityDiagram.Task/NestedDiagram.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("dorbevo.Modelling.ActivityDiagram.Task/NestedDiagram.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		public string NestedDiagram
		{
			[DebuggerStepThrough]
			get
			{
				return this.nestedDiagramPropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				// The setter goes through the handler, so assigning the current value raises no
				// events.
				Task.NestedDiagramPropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// Starts empty, matching the DefaultValue attribute.
		/// </summary>
		private string nestedDiagramPropertyStorage = string.Empty;
		internal sealed class NestedDiagramPropertyHandler : DomainPropertyValueHandler<Task, string>
		{
			private NestedDiagramPropertyHandler()
			{
			}
			public sealed override Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get
				{
					return Task.NestedDiagramDomainPropertyId;
				}
			}
			public sealed override string GetValue(Task element)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				return element.nestedDiagramPropertyStorage;
			}
			public sealed override void SetValue(Task element, string newValue)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				string oldValue = GetValue(element);
				// String equality again: the same text is a no-op, while null and empty count as
				// different.
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.nestedDiagramPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			public static readonly Task.NestedDiagramPropertyHandler Instance = new Task.NestedDiagramPropertyHandler();
		}
		/// <summary>
		/// Domain Property Id for Sort
		/// </summary>
		public static readonly Guid SortDomainPropertyId = new Guid(0xce5c8a90, 0x352a, 0x4b56, 0xab, 0x76, 0xa3, 0x3f, 0x01, 0x90, 0x3e, 0x88);
		/// <summary>
		/// DefaultValue(TaskSort.Regular) is attribute metadata for designers and tools; it does
		/// not initialise the field below.
		/// </summary>
		[DomainObjectId("ce5c8a90-352a-4b56-ab76-a33f01903e88")]
		[DefaultValue(TaskSort.Regular)]
		[DescriptionResource("dorbevo.Modelling.ActivityDiagram.Task/Sort.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("dorbevo.Modelling.ActivityDiagram.Task/Sort.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		public TaskSort Sort
		{
			[DebuggerStepThrough]
			get
			{
				return this.sortPropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				Task.SortPropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// With no initialiser, a new Task starts with TaskSort's zero value.
		/// </summary>
		private TaskSort sortPropertyStorage;
		internal sealed class SortPropertyHandler : DomainPropertyValueHandler<Task, TaskSort>
		{
			private SortPropertyHandler()
			{
			}
			public sealed override Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get
				{
					return Task.SortDomainPropertyId;
				}
			}
			public sealed override TaskSort GetValue(Task element)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				return element.sortPropertyStorage;
			}
			public sealed override void SetValue(Task element, TaskSort newValue)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				TaskSort oldValue = GetValue(element);
				// Enum members are compared by value, so setting the member already stored is a
				// no-op and raises no events.
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.sortPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			public static readonly Task.SortPropertyHandler Instance = new Task.SortPropertyHandler();
		}
		#endregion
	}
	#endregion
	#region StartPoint domain class
	/// <summary>
	/// It shows the execution will start here.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[DomainObjectId("afb916f5-ffdb-488f-a570-2ae3f977e8c5")]
	[DisplayNameResource("dorbevo.Modelling.ActivityDiagram.StartPoint.DisplayName", typeof(ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.ActivityDiagram.StartPoint.Description", typeof(ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	public class StartPoint : FlowElement
	{
		#region Constructor, domain properties
		/// <summary>
		/// StartPoint adds no properties of its own; it has the flows, comments and actor inherited
		/// from FlowElement and is told apart by this class ID.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0xafb916f5, 0xffdb, 0x488f, 0xa5, 0x70, 0x2a, 0xe3, 0xf9, 0x77, 0xe8, 0xc5);
		/// <summary>
		/// StartPoint domain class constructor.
		/// <param name="store">Store where the element is to be created</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		/// </summary>
		public StartPoint(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}
		/// <summary>
		/// StartPoint domain class constructor.
		/// <param name="partition">Partition where the element is to be created</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		/// </summary>
		public StartPoint(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
	}
	#endregion
}
