/*
 * Defines two abstract domain classes for a state-diagram model on the Visual Studio Modeling SDK.
 * NamedElement keeps a Name and a Description string in private fields. FlowElement derives from
 * it and exposes the links a flow node takes part in. Property writes go through nested singleton
 * value handlers, which compare the old and new values and raise the store's changing and changed
 * notifications around the field assignment. FlowElement's relationship properties read and write
 * store links by role id and keep no state of their own. Its merge overrides let a Comment be
 * dropped on a flow element: CanMerge accepts it, MergeRelate embeds it in the owning StateGraph
 * and links it to this element, and MergeDisconnect deletes those same two kinds of link.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	/// Abstract root for named model elements. The DebuggerDisplay shows the raw name field, so the
	/// debugger reads it without going through the handler.
	/// </summary>
	[global::System.CLSCompliantAttribute(true)]
	[DisplayNameResource("dorbevo.Modelling.StateDiagrams.NamedElement.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.StateDiagrams.NamedElement.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[DomainObjectId("0696e733-dc60-49a4-8830-02f5adc15d43")]
	[global::System.Diagnostics.DebuggerDisplay("{GetType().Name,nq} (Name = {namePropertyStorage})")]
	public abstract class NamedElement : ModelElement
	{
		
		/// <summary>
		/// C# runs field initializers before the base constructor, so both fields already hold ""
		/// when ModelElement's constructor runs, and a new element reads Name as "" until it is
		/// set.
		/// </summary>
		private string namePropertyStorage = string.Empty;
		private string descriptionPropertyStorage = string.Empty;

		#region Constructors
		/// <summary>
		/// Initializes a new instance of <see cref="NamedElement"/>.
		/// </summary>
		/// <param name="partition">Partition where new element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		/// <remarks>Calls base constructor in <see cref="ModelElement"/></remarks>
		protected NamedElement(Partition partition, PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
			// Domain Specific Language (DSL) tools automatically generated code.
			// Customize this constructor to perform any operations that are to be performed when an element is created.
		}
		#endregion // Constructors
		
		/// <summary>
		/// Id of the NamedElement domain class.
		/// </summary>
		public static new readonly global::System.Guid DomainClassId = new global::System.Guid(0x0696e733, 0xdc60, 0x49a4, 0x88, 0x30, 0x02, 0xf5, 0xad, 0xc1, 0x5d, 0x43);
	

		#region Public properties
		
		/// <summary>
		/// DomainProperty Name
		/// </summary>
		[DomainObjectId("f372161c-14cc-42b6-8a7b-eb3d263d8b65")]
		[ElementName]
		[Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[DisplayNameResource("dorbevo.Modelling.StateDiagrams.NamedElement/Name.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.StateDiagrams.NamedElement/Name.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[DefaultValue("")]
		public string Name
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the field directly, bypassing NamePropertyHandler, so a read raises no
				// store events.
				return namePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Routing the write through the handler makes the store see ValueChanging and
				// ValueChanged; assigning namePropertyStorage directly here would skip both.
				NamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// Same value as the DomainObjectId string on Name, written as Guid components;
		/// NamePropertyHandler.DomainPropertyId returns it, so the attribute and this field must
		/// stay in step.
		/// </summary>
		public static readonly global::System.Guid NameDomainPropertyId = new global::System.Guid(0xf372161c, 0x14cc, 0x42b6, 0x8a, 0x7b, 0xeb, 0x3d, 0x26, 0x3d, 0x8b, 0x65);
		
		/// <summary>
		/// DomainProperty Description
		/// </summary>
		[DomainObjectId("2533bbed-3d36-4eec-82c6-144ec4b27a5c")]
		[Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[DisplayNameResource("dorbevo.Modelling.StateDiagrams.NamedElement/Description.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.StateDiagrams.NamedElement/Description.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		public string Description
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return descriptionPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Same path as the Name setter: the handler compares, notifies and then assigns
				// descriptionPropertyStorage.
				DescriptionPropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// Must match the DomainObjectId on Description, since DescriptionPropertyHandler reports
		/// this id to the store.
		/// </summary>
		public static readonly global::System.Guid DescriptionDomainPropertyId = new global::System.Guid(0x2533bbed, 0x3d36, 0x4eec, 0x82, 0xc6, 0x14, 0x4e, 0xc4, 0xb2, 0x7a, 0x5c);
		
		#endregion			

		#region Domain Property Handlers
		/// <summary>
		/// Singleton handler, with a private constructor and a static Instance, that mediates every
		/// access to namePropertyStorage; being nested lets it reach the private field.
		/// </summary>
		internal sealed class NamePropertyHandler : DomainPropertyValueHandler<NamedElement, string>
		{
			private NamePropertyHandler() {}
			public sealed override Guid DomainPropertyId 
			{ 
				[global::System.Diagnostics.DebuggerStepThrough]
				get 
				{
					// Binds this handler to the Name property id, so its notifications are
					// attributed to Name.
					return NameDomainPropertyId;
				}
			}	
			public sealed override string GetValue(NamedElement element)
			{
				// A null element is rejected here rather than failing later on the field access.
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
				// Takes the old value through GetValue so the comparison and the notifications use
				// the same read path.
				string oldValue = GetValue(element);
				// String != compares contents, so writing "abc" over "abc" does nothing and raises
				// no events, while null over "" counts as a change.
				if ((newValue != oldValue))
				{
					// ValueChanging fires before the field changes and ValueChanged after, both
					// carrying the old and new values, so listeners see the state on either side
					// of the write.
					ValueChanging(element, oldValue, newValue);
					element.namePropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
			/// <summary>
			/// The only instance, since the constructor is private; both the Name setter and the
			/// store use it.
			/// </summary>
			public static readonly NamePropertyHandler Instance = new NamePropertyHandler();
		}
		
		/// <summary>
		/// Same pattern as NamePropertyHandler, bound to descriptionPropertyStorage and
		/// DescriptionDomainPropertyId.
		/// </summary>
		internal sealed class DescriptionPropertyHandler : DomainPropertyValueHandler<NamedElement, string>
		{
			private DescriptionPropertyHandler() {}
			public sealed override Guid DomainPropertyId 
			{ 
				[global::System.Diagnostics.DebuggerStepThrough]
				get 
				{
					return DescriptionDomainPropertyId;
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
				// An equal value is a no-op with no notifications, as for Name.
				if ((newValue != oldValue))
				{
					ValueChanging(element, oldValue, newValue);
					element.descriptionPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
			public static readonly DescriptionPropertyHandler Instance = new DescriptionPropertyHandler();
		}
		
		#endregion	

		
	}

	/// <summary>
	/// Abstract base for nodes that Flow links connect, that Comments reference, that a StateGraph
	/// owns and that a State can contain.
	/// </summary>
	[global::System.CLSCompliantAttribute(true)]
	[DisplayNameResource("dorbevo.Modelling.StateDiagrams.FlowElement.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.StateDiagrams.FlowElement.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[DomainObjectId("652a24a7-647b-4670-9505-ae1afbf5dfb4")]
	public abstract class FlowElement : NamedElement
	{
		
		#region Constructors
		/// <summary>
		/// Initializes a new instance of <see cref="FlowElement"/>.
		/// </summary>
		/// <param name="partition">Partition where new element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		/// <remarks>Calls base constructor in <see cref="NamedElement"/></remarks>
		protected FlowElement(Partition partition, PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
			// Domain Specific Language (DSL) tools automatically generated code.
			// Customize this constructor to perform any operations that are to be performed when an element is created.
		}
		#endregion // Constructors
		
		/// <summary>
		/// Id of the FlowElement domain class.
		/// </summary>
		public static new readonly global::System.Guid DomainClassId = new global::System.Guid(0x652a24a7, 0x647b, 0x4670, 0x95, 0x05, 0xae, 0x1a, 0xfb, 0xf5, 0xdf, 0xb4);
		

		#region Public properties

		/// <summary>
		/// Virtual Collection DomainRole FlowTo (Source Role for dorbevo.Modelling.StateDiagrams.Flow) of Element dorbevo.Modelling.StateDiagrams.FlowElement.
		/// </summary>
		public virtual LinkedElementCollection<global::dorbevo.Modelling.StateDiagrams.FlowElement> FlowTo
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// A new collection object is made on every read. The role id passed is the one
				// this element plays in a Flow link, and the collection lists the elements at the
				// opposite end, so FlowTo is built from the FlowFrom role id.
				return new LinkedElementCollection<global::dorbevo.Modelling.StateDiagrams.FlowElement>(this, global::dorbevo.Modelling.StateDiagrams.Flow.FlowFromDomainRoleId);
			}
		}
		/// <summary>
		/// Virtual Collection DomainRole FlowFrom (Target Role for dorbevo.Modelling.StateDiagrams.Flow) of Element dorbevo.Modelling.StateDiagrams.FlowElement.
		/// </summary>
		public virtual LinkedElementCollection<global::dorbevo.Modelling.StateDiagrams.FlowElement> FlowFrom
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Mirror of FlowTo: this element plays the FlowTo role, and the collection yields
				// the sources of incoming flows.
				return new LinkedElementCollection<global::dorbevo.Modelling.StateDiagrams.FlowElement>(this, global::dorbevo.Modelling.StateDiagrams.Flow.FlowToDomainRoleId);
			}
		}

		/// <summary>
		/// Virtual Collection DomainRole Comments (Object Role for dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects) of Element dorbevo.Modelling.StateDiagrams.FlowElement.
		/// </summary>
		public virtual LinkedElementCollection<global::dorbevo.Modelling.StateDiagrams.Comment> Comments
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This element plays the Subject role of CommentReferencesSubjects, and the
				// collection yields the referencing comments.
				return new LinkedElementCollection<global::dorbevo.Modelling.StateDiagrams.Comment>(this, global::dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects.SubjectDomainRoleId);
			}
		}
		
		/// <summary>
		/// Virtual DomainRole StateGraph (Opposite Role for dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements) of Element dorbevo.Modelling.StateDiagrams.FlowElement.
		/// </summary>
		public virtual global::dorbevo.Modelling.StateDiagrams.StateGraph StateGraph
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Returns null when no StateGraphHasFlowElements link exists, or when the linked
				// element is not a StateGraph, because of the as cast.
				return DomainRoleInfo.GetLinkedElement(this, global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements.FlowElementDomainRoleId) as global::dorbevo.Modelling.StateDiagrams.StateGraph;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Writes the single link of this role through the store rather than through any
				// field.
				DomainRoleInfo.SetLinkedElement(this, global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements.FlowElementDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Virtual DomainRole Parent (Target Role for dorbevo.Modelling.StateDiagrams.StateContainsFlowElements) of Element dorbevo.Modelling.StateDiagrams.FlowElement.
		/// </summary>
		public virtual global::dorbevo.Modelling.StateDiagrams.State Parent
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The containing State. It is null for an element that no State contains, and
				// StateShapeBoundsRule relies on that null to skip the parent checks.
				return DomainRoleInfo.GetLinkedElement(this, global::dorbevo.Modelling.StateDiagrams.StateContainsFlowElements.FlowElementDomainRoleId) as global::dorbevo.Modelling.StateDiagrams.State;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetLinkedElement(this, global::dorbevo.Modelling.StateDiagrams.StateContainsFlowElements.FlowElementDomainRoleId, value);
			}
		}
		
		#endregion			

		#region OverrideImplementation
		/// <summary>
		/// Diagram Help Defined Override Implementation
		/// </summary>
		protected override bool CanMerge(ProtoElementBase rootElement, ElementGroupPrototype elementGroupPrototype)
		{
			// Null prototypes are rejected before anything else is inspected.
			if (elementGroupPrototype == null)
			{
			  throw new ArgumentNullException("elementGroupPrototype");
			}
			// With no root element the Comment test is skipped and the decision goes to the base
			// class.
			if (rootElement != null)
			{
			  // Looks the class up by id and tests IsDerivedFrom, so subclasses of Comment are
			  // accepted as well as Comment itself.
			  DomainClassInfo rootElementDomainInfo = this.Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);
			  if (rootElementDomainInfo.IsDerivedFrom(dorbevo.Modelling.StateDiagrams.Comment.DomainClassId))
			  {
			    // Any Comment root is accepted here, whatever else the prototype holds.
			    return true;
			  }
			}
			return base.CanMerge(rootElement, elementGroupPrototype);
		}
		
		/// <summary>
		/// Diagram Help Defined Override Implementation
		/// </summary>
		protected override void MergeRelate(ModelElement sourceElement, ElementGroup elementGroup)
		{
			if (sourceElement == null)
			{
			  throw new ArgumentNullException("sourceElement");
			}
			// Only Comments are handled here; any other element falls through to base.MergeRelate.
			dorbevo.Modelling.StateDiagrams.Comment sourceComment = sourceElement as dorbevo.Modelling.StateDiagrams.Comment;
			if (sourceComment != null)
			{
			  dorbevo.Modelling.StateDiagrams.StateGraph owner = this.StateGraph;
			  // The comment must be embedded in a StateGraph, so dropping one on an element with
			  // no StateGraph link fails with this exception instead of leaving an unowned
			  // comment.
			  if (owner == null)
			  {
			    throw new InvalidOperationException("Null encountered while traversing path 'StateGraphHasFlowElements.StateGraph/!StateGraph/StateGraphHasComments.Comments'.");
			  }
			  // The comment is first embedded in the graph's Comments and then referenced from
			  // this element, so it gets both an owner and a subject link.
			  owner.Comments.Add(sourceComment);
			  this.Comments.Add(sourceComment);
			  return;
			}
			base.MergeRelate(sourceElement, elementGroup);
			
		}
		
		/// <summary>
		/// Diagram Help Defined Override Implementation
		/// </summary>
		protected override void MergeDisconnect(ModelElement sourceElement)
		{
			if (sourceElement == null)
			{
			  throw new ArgumentNullException("sourceElement");
			}
			dorbevo.Modelling.StateDiagrams.Comment sourceComment = sourceElement as dorbevo.Modelling.StateDiagrams.Comment;
			if (sourceComment != null)
			{
			  // Needs the same owning StateGraph as MergeRelate and fails the same way when there
			  // is none.
			  dorbevo.Modelling.StateDiagrams.StateGraph owner = this.StateGraph;
			  if (owner == null)
			  {
			    throw new InvalidOperationException("Null encountered while traversing path 'StateGraphHasFlowElements.StateGraph/!StateGraph/StateGraphHasComments.Comments'.");
			  }
			  // Deletes every embedding link between this graph and the comment. Both role ids are
			  // passed so the delete does not propagate to either end: only the link goes, and the
			  // comment and graph remain.
			  foreach (StateGraphHasComments link in StateGraphHasComments.GetLinks(owner, sourceComment))
			  {
			    link.Delete(global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments.StateGraphDomainRoleId, global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments.CommentDomainRoleId);
			  }
			  // Removes only the reference between this comment and this element; the comment's
			  // links to other subjects stay.
			  foreach (CommentReferencesSubjects link in CommentReferencesSubjects.GetLinks(sourceComment, this))
			  {
			    link.Delete(global::dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects.SubjectDomainRoleId, global::dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects.CommentDomainRoleId);
			  }
			  return;
			}
			// Non-Comment elements are disconnected by the base implementation.
			base.MergeDisconnect(sourceElement);
		}
		
		#endregion
	}
}
