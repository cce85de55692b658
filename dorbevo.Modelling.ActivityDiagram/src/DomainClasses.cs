namespace dorbevo.Modelling.ActivityDiagram
{
	#region EndPoint class

	/// <summary>
	/// The EndPoint element represents the end of a FlowGraph.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute(@"dorbevo.Modelling.ActivityDiagram.EndPoint.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), @"dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute(@"dorbevo.Modelling.ActivityDiagram.EndPoint.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), @"dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute(@"105719bc-913a-46da-b7e8-fae9edd400af")]
	public class EndPoint : global::dorbevo.Modelling.ActivityDiagram.FlowElement
	{
		#region Constructor, domain class Id

		/// <summary>
		/// EndPoint domain class Id.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0x105719bc, 0x913a, 0x46da, 0xb7, 0xe8, 0xfa, 0xe9, 0xed, 0xd4, 0x00, 0xaf);
		/// <summary>
		/// EndPoint domain class constructor.
		/// </summary>
		/// <param name="store">Store where instance is to be created.</param>
		/// <param name="propertyAssignments">Optional list of property assignments for the new instance.</param>
		public EndPoint(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null) ? store.DefaultPartition : null, propertyAssignments)
		{
		}
		/// <summary>
		/// EndPoint domain class constructor.
		/// </summary>
		/// <param name="partition">Partition where instance is to be created.</param>
		/// <param name="propertyAssignments">Optional list of property assignments for the new instance.</param>
		public EndPoint(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
	}
	#endregion

	#region MergeBranch class

	/// <summary>
	/// The MergeBranch element represents a decision based on the value of a property.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute(@"dorbevo.Modelling.ActivityDiagram.MergeBranch.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), @"dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute(@"dorbevo.Modelling.ActivityDiagram.MergeBranch.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), @"dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute(@"a051f787-f88f-4562-9f35-113c52334dda")]
	public class MergeBranch : global::dorbevo.Modelling.ActivityDiagram.FlowElement
	{
		#region Constructor, domain class Id

		/// <summary>
		/// MergeBranch domain class Id.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0xa051f787, 0xf88f, 0x4562, 0x9f, 0x35, 0x11, 0x3c, 0x52, 0x33, 0x4d, 0xda);
		/// <summary>
		/// MergeBranch domain class constructor.
		/// </summary>
		/// <param name="store">Store where instance is to be created.</param>
		/// <param name="propertyAssignments">Optional list of property assignments for the new instance.</param>
		public MergeBranch(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null) ? store.DefaultPartition : null, propertyAssignments)
		{
		}
		/// <summary>
		/// MergeBranch domain class constructor.
		/// </summary>
		/// <param name="partition">Partition where instance is to be created.</param>
		/// <param name="propertyAssignments">Optional list of property assignments for the new instance.</param>
		public MergeBranch(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
	}
	#endregion

	#region Synchronization class

	/// <summary>
	/// A Synchronization marks places in the flow which are to be synchronized: Several activity flows are joined into one.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute(@"dorbevo.Modelling.ActivityDiagram.Synchronization.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), @"dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute(@"dorbevo.Modelling.ActivityDiagram.Synchronization.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), @"dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute(@"f0255eec-8b09-4591-986a-a10287e1c445")]
	public class Synchronization : global::dorbevo.Modelling.ActivityDiagram.FlowElement
	{
		#region Constructor, domain class Id

		/// <summary>
		/// Synchronization domain class Id.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0xf0255eec, 0x8b09, 0x4591, 0x98, 0x6a, 0xa1, 0x02, 0x87, 0xe1, 0xc4, 0x45);
		/// <summary>
		/// Synchronization domain class constructor.
		/// </summary>
		/// <param name="store">Store where instance is to be created.</param>
		/// <param name="propertyAssignments">Optional list of property assignments for the new instance.</param>
		public Synchronization(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null) ? store.DefaultPartition : null, propertyAssignments)
		{
		}
		/// <summary>
		/// Synchronization domain class constructor.
		/// </summary>
		/// <param name="partition">Partition where instance is to be created.</param>
		/// <param name="propertyAssignments">Optional list of property assignments for the new instance.</param>
		public Synchronization(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
	}
	#endregion

	#region ObjectInState class

	/// <summary>
	/// Class ObjectInState.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute(@"dorbevo.Modelling.ActivityDiagram.ObjectInState.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), @"dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute(@"dorbevo.Modelling.ActivityDiagram.ObjectInState.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), @"dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute(@"f1e5b13c-5cd7-4060-9328-fdd6e0c99c85")]
	public class ObjectInState : global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement
	{
		#region Constructor, domain class Id

		/// <summary>
		/// ObjectInState domain class Id.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0xf1e5b13c, 0x5cd7, 0x4060, 0x93, 0x28, 0xfd, 0xd6, 0xe0, 0xc9, 0x9c, 0x85);
		/// <summary>
		/// ObjectInState domain class constructor.
		/// </summary>
		/// <param name="store">Store where instance is to be created.</param>
		/// <param name="propertyAssignments">Optional list of property assignments for the new instance.</param>
		public ObjectInState(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null) ? store.DefaultPartition : null, propertyAssignments)
		{
		}
		/// <summary>
		/// ObjectInState domain class constructor.
		/// </summary>
		/// <param name="partition">Partition where instance is to be created.</param>
		/// <param name="propertyAssignments">Optional list of property assignments for the new instance.</param>
		public ObjectInState(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region State domain property code

		/// <summary>
		/// State domain property DomainPropertyId.
		/// </summary>
		public static readonly global::System.Guid StateDomainPropertyId = new global::System.Guid(0x9f2e46e6, 0x863e, 0x4cdb, 0xad, 0x4f, 0x27, 0xc3, 0xad, 0x88, 0x9d, 0x89);

		/// <summary>
		/// Starts as the empty string rather than null, matching the DefaultValue("") declared on
		/// State, so a freshly created element reports its default and the property grid shows it
		/// as unchanged.
		/// </summary>
		private string statePropertyStorage = string.Empty;

		/// <summary>
		/// Storage handler for State domain property.
		/// </summary>
		internal sealed class StatePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<ObjectInState, string>
		{
			/// <summary>
			/// The constructor is private so the single shared Instance is the only handler; the
			/// store looks the handler up by DomainPropertyId, and one handler serves every
			/// ObjectInState.
			/// </summary>
			private StatePropertyHandler()
			{
			}
			/// <summary>
			/// Singleton.
			/// </summary>
			public static readonly StatePropertyHandler Instance = new StatePropertyHandler();
			/// <summary>
			/// StateDomainPropertyId.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// Must return the same Guid that the State property declares in its
					// DomainObjectIdAttribute; if the two differ, the store cannot pair this
					// handler with the property.
					return ObjectInState.StateDomainPropertyId;
				}
			}
			/// <summary>
			/// Get State value.
			/// </summary>
			/// <param name="element">Element to target.</param>
			/// <returns>string value.</returns>
			public sealed override string GetValue(ObjectInState element)
			{
				#region State getter
				if (element == null)
					throw new global::System.ArgumentNullException(@"element");
				// Reads the field directly with no notification, so reading never starts a
				// transaction and can be done outside one.
				return element.statePropertyStorage;
				#endregion
			}
			/// <summary>
			/// Set State value.
			/// </summary>
			/// <param name="element">Element to target.</param>
			/// <param name="newValue">New value to set.</param>
			public sealed override void SetValue(ObjectInState element, string newValue)
			{
				#region State setter
				if (element == null)
					throw new global::System.ArgumentNullException(@"element");
				// The current value is fetched before the comparison so that both change
				// notifications receive the old value.
				string currentValue = this.GetValue(element);
				// An ordinary string comparison; assigning the same text again raises no
				// notifications and records no change. Null and the empty string count as
				// different, so setting null on a default element is reported as a change.
				if (newValue != currentValue)
				{
					// ValueChanging runs before the field is written and ValueChanged after it,
					// and both get the old and new values. Writing the field outside this pair
					// would leave undo and rules unaware of the change.
					this.ValueChanging(element, currentValue, newValue);
					element.statePropertyStorage = newValue;
					this.ValueChanged(element, currentValue, newValue);
				}
				#endregion
			}
		}
		/// <summary>
		/// The optional name of a flow graph state that must be satisfied at this Flow Element.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute(@"dorbevo.Modelling.ActivityDiagram.ObjectInState/State.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), @"dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute(@"dorbevo.Modelling.ActivityDiagram.ObjectInState/State.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), @"dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute(@"9f2e46e6-863e-4cdb-ad4f-27c3ad889d89")]
		[global::System.ComponentModel.Editor(typeof(global::System.ComponentModel.Design.MultilineStringEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
		public string State
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the field directly for speed; this returns the same value as
				// StatePropertyHandler.GetValue.
				return this.statePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// All writes go through the handler so that change notification and the equality
				// check apply. Assigning statePropertyStorage directly here would change the value
				// without the store knowing.
				ObjectInState.StatePropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion
	}
	#endregion

	#region Comment class

	/// <summary>
	/// The Comment element holds user defined comments for a flow graph. A comment may be associated with one or more flow graph elements.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute(@"dorbevo.Modelling.ActivityDiagram.Comment.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), @"dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute(@"dorbevo.Modelling.ActivityDiagram.Comment.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), @"dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute(@"a89a6265-c57d-4f82-954f-d1e44065ae24")]
	public class Comment : global::dorbevo.Modelling.ActivityDiagram.NamedElement
	{
		#region Constructor, domain class Id

		/// <summary>
		/// Comment domain class Id.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0xa89a6265, 0xc57d, 0x4f82, 0x95, 0x4f, 0xd1, 0xe4, 0x40, 0x65, 0xae, 0x24);
		/// <summary>
		/// Comment domain class constructor.
		/// </summary>
		/// <param name="store">Store where instance is to be created.</param>
		/// <param name="propertyAssignments">Optional list of property assignments for the new instance.</param>
		public Comment(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null) ? store.DefaultPartition : null, propertyAssignments)
		{
		}
		/// <summary>
		/// Comment domain class constructor.
		/// </summary>
		/// <param name="partition">Partition where instance is to be created.</param>
		/// <param name="propertyAssignments">Optional list of property assignments for the new instance.</param>
		public Comment(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region FlowGraphHasComments link to FlowGraph
		
		/// <summary>
		/// Return related FlowGraph target of FlowGraphHasComments link.
		/// </summary>
		public virtual global::dorbevo.Modelling.ActivityDiagram.FlowGraph FlowGraph
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Returns null when no FlowGraphHasComments link exists, because the cast uses
				// "as".
				return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments.CommentDomainRoleId) as global::dorbevo.Modelling.ActivityDiagram.FlowGraph;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Setting this replaces the comment's existing FlowGraphHasComments link. Setting
				// null removes the link.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments.CommentDomainRoleId, value);
			}
		}
		#endregion
		#region CommentReferencesSubjects link to FlowElement[]
		
		/// <summary>
		/// Return related FlowElement instances of FlowElement.CommentReferencesSubjects link.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.FlowElement> Subjects
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// A new collection is created on each call, but it is a live view of the store's
				// links. Adding or removing items creates or deletes CommentReferencesSubjects
				// links.
				return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.FlowElement>(this, global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects.CommentDomainRoleId);
			}
		}
		#endregion
	}
	#endregion

	#region Actor class

	/// <summary>
	/// An actor participates in the flow and contains FlowElements.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute(@"dorbevo.Modelling.ActivityDiagram.Actor.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), @"dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute(@"dorbevo.Modelling.ActivityDiagram.Actor.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), @"dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute(@"f140fa06-74d6-4fbe-8bde-0eeacfcfdb67")]
	public class Actor : global::dorbevo.Modelling.ActivityDiagram.NamedElement
	{
		#region Constructor, domain class Id

		/// <summary>
		/// Actor domain class Id.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0xf140fa06, 0x74d6, 0x4fbe, 0x8b, 0xde, 0x0e, 0xea, 0xcf, 0xcf, 0xdb, 0x67);
		/// <summary>
		/// Actor domain class constructor.
		/// </summary>
		/// <param name="store">Store where instance is to be created.</param>
		/// <param name="propertyAssignments">Optional list of property assignments for the new instance.</param>
		public Actor(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null) ? store.DefaultPartition : null, propertyAssignments)
		{
		}
		/// <summary>
		/// Actor domain class constructor.
		/// </summary>
		/// <param name="partition">Partition where instance is to be created.</param>
		/// <param name="propertyAssignments">Optional list of property assignments for the new instance.</param>
		public Actor(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region FlowGraphHasActors link to FlowGraph
		
		/// <summary>
		/// Return related FlowGraph target of FlowGraphHasActors link.
		/// </summary>
		public virtual global::dorbevo.Modelling.ActivityDiagram.FlowGraph FlowGraph
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Returns null when the actor is not in any FlowGraph. The merge methods below
				// depend on this value and throw when it is null.
				return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors.ActorDomainRoleId) as global::dorbevo.Modelling.ActivityDiagram.FlowGraph;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Setting this moves the actor to another graph by replacing its
				// FlowGraphHasActors link.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors.ActorDomainRoleId, value);
			}
		}
		#endregion
		#region ActorHasFlowElements link to FlowElement[]
		
		/// <summary>
		/// Return related FlowElement instances of ActorHasFlowElements link.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.FlowElement> FlowElements
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// A live view over the ActorHasFlowElements links; changes made through it go
				// straight to the store.
				return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.FlowElement>(this, global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements.ActorDomainRoleId);
			}
		}
		#endregion
		#region Merge methods
		/// <summary>
		/// Determines whether this element can merge another element.
		/// </summary>
		/// <param name="rootElement">Root element from merge.</param>
		/// <param name="elementGroupPrototype">ElementGroupPrototype containing a prototype for this element.</param>
		/// <returns>true if the element can merge the other element; otherwise false</returns>
		/// <exception cref="ArgumentNullException">If elementGroupPrototype is null.</exception>
		protected override bool CanMerge(global::Microsoft.VisualStudio.Modeling.ProtoElementBase rootElement, global::Microsoft.VisualStudio.Modeling.ElementGroupPrototype elementGroupPrototype)
		{
			if (elementGroupPrototype == null)
				throw new global::System.ArgumentNullException(@"elementGroupPrototype");
			// Evaluate local merge policies
			if (rootElement != null)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassInfo rootInfo = this.Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);
				// IsDerivedFrom also covers subclasses, so every kind of flow element (EndPoint,
				// MergeBranch, Synchronization, ObjectInState and the rest) can be dropped onto an
				// actor through this single check.
				if (rootInfo.IsDerivedFrom(global::dorbevo.Modelling.ActivityDiagram.FlowElement.DomainClassId))
				{
					return true;
				}
				// Actors and comments are accepted here too, even though MergeRelate attaches them
				// to the actor's FlowGraph rather than to this actor.
				if (rootInfo.IsDerivedFrom(global::dorbevo.Modelling.ActivityDiagram.Actor.DomainClassId))
				{
					return true;
				}
				if (rootInfo.IsDerivedFrom(global::dorbevo.Modelling.ActivityDiagram.Comment.DomainClassId))
				{
					return true;
				}
			}
			// A null rootElement skips the local policies and leaves the decision to the base
			// class.
			return base.CanMerge(rootElement, elementGroupPrototype);
		}
		/// <summary>
		/// Creates a relationship in the new model between a specified element in the new model and a specified participant in that relationship.
		/// </summary>
		/// <param name="sourceElement">An element in the source model.</param>
		/// <param name="elementGroup">ElementGroup containing additional elements for merge.</param>
		/// <exception cref="ArgumentNullException">If sourceElement is null.</exception>
		protected override void MergeRelate(global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement, global::Microsoft.VisualStudio.Modeling.ElementGroup elementGroup)
		{
			if (sourceElement == null)
				throw new global::System.ArgumentNullException(@"sourceElement");
			// The type checks must stay in step with those in CanMerge and MergeDisconnect. A kind
			// accepted by CanMerge but not handled here would fall through to the base class.
			global::dorbevo.Modelling.ActivityDiagram.FlowElement flowElement = sourceElement as global::dorbevo.Modelling.ActivityDiagram.FlowElement;
			if (flowElement != null)
			{
				// A dropped flow element becomes owned by this actor through ActorHasFlowElements.
				this.FlowElements.Add(flowElement);
				return;
			}
			global::dorbevo.Modelling.ActivityDiagram.Actor actor = sourceElement as global::dorbevo.Modelling.ActivityDiagram.Actor;
			if (actor != null)
			{
				// A dropped actor is not nested inside this actor; it is added to the FlowGraph
				// that owns this actor, so it appears beside it.
				global::dorbevo.Modelling.ActivityDiagram.FlowGraph flowGraphFlowGraphHasActorsFlowGraph = this.FlowGraph;
				// An actor that is not attached to a FlowGraph cannot receive actors or comments.
				// The merge fails with InvalidOperationException instead of leaving the dropped
				// element without an owner.
				if (flowGraphFlowGraphHasActorsFlowGraph == null)
					throw new global::System.InvalidOperationException(@"Null encountered while traversing path 'FlowGraphHasActors.FlowGraph/!FlowGraph/.Actors'.");
				flowGraphFlowGraphHasActorsFlowGraph.Actors.Add(actor);
				return;
			}
			global::dorbevo.Modelling.ActivityDiagram.Comment comment = sourceElement as global::dorbevo.Modelling.ActivityDiagram.Comment;
			if (comment != null)
			{
				// Comments likewise belong to the FlowGraph rather than to the actor; this actor
				// only supplies the graph to attach them to.
				global::dorbevo.Modelling.ActivityDiagram.FlowGraph flowGraphFlowGraphHasActorsFlowGraph1 = this.FlowGraph;
				if (flowGraphFlowGraphHasActorsFlowGraph1 == null)
					throw new global::System.InvalidOperationException(@"Null encountered while traversing path 'FlowGraphHasActors.FlowGraph/!FlowGraph/FlowGraphHasComments.Comments'.");
				flowGraphFlowGraphHasActorsFlowGraph1.Comments.Add(comment);
				return;
			}
			base.MergeRelate(sourceElement, elementGroup);
		}
		/// <summary>
		/// Disconnects an element from the design when the model is merged.
		/// </summary>
		/// <param name="sourceElement">An element in the source model.</param>
		/// <exception cref="ArgumentNullException">If sourceElement is null.</exception>
		protected override void MergeDisconnect(global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement)
		{
			// The type checks mirror MergeRelate, so each kind of element is detached through the
			// same relationship that attached it.
			if (sourceElement == null)
				throw new global::System.ArgumentNullException(@"sourceElement");
			global::dorbevo.Modelling.ActivityDiagram.FlowElement flowElement = sourceElement as global::dorbevo.Modelling.ActivityDiagram.FlowElement;
			if (flowElement != null)
			{
				// Only links between this actor and this element are removed. If the element is
				// held by some other actor, that link stays in place.
				foreach (global::Microsoft.VisualStudio.Modeling.ElementLink elementLink in global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements.GetLinks(this, flowElement))
				{
					// Both role ids are passed to Delete so that deleting the link propagates to
					// neither the actor nor the flow element; only the relationship goes away.
					elementLink.Delete(global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements.ActorDomainRoleId, global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements.FlowElementDomainRoleId);
				}
				return;
			}
			global::dorbevo.Modelling.ActivityDiagram.Actor actor = sourceElement as global::dorbevo.Modelling.ActivityDiagram.Actor;
			if (actor != null)
			{
				// The actor is detached from the FlowGraph that owns this actor, not from this
				// actor. This matches how MergeRelate attached it.
				global::dorbevo.Modelling.ActivityDiagram.FlowGraph flowGraphFlowGraphHasActorsFlowGraph = this.FlowGraph;
				// Detaching needs the same owning FlowGraph that MergeRelate used, so an actor
				// that is no longer in a graph makes this throw.
				if (flowGraphFlowGraphHasActorsFlowGraph == null)
					throw new global::System.InvalidOperationException(@"Null encountered while traversing path 'FlowGraphHasActors.FlowGraph/!FlowGraph/.Actors'.");
				foreach (global::Microsoft.VisualStudio.Modeling.ElementLink elementLink in global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors.GetLinks(flowGraphFlowGraphHasActorsFlowGraph, actor))
				{
					// Naming both roles deletes only the link, so the detached actor survives and
					// can be placed somewhere else.
					elementLink.Delete(global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors.FlowGraphDomainRoleId, global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors.ActorDomainRoleId);
				}
				return;
			}
			global::dorbevo.Modelling.ActivityDiagram.Comment comment = sourceElement as global::dorbevo.Modelling.ActivityDiagram.Comment;
			if (comment != null)
			{
				global::dorbevo.Modelling.ActivityDiagram.FlowGraph flowGraphFlowGraphHasActorsFlowGraph1 = this.FlowGraph;
				if (flowGraphFlowGraphHasActorsFlowGraph1 == null)
					throw new global::System.InvalidOperationException(@"Null encountered while traversing path 'FlowGraphHasActors.FlowGraph/!FlowGraph/FlowGraphHasComments.Comments'.");
				// If the comment is not linked to this graph, the loop runs zero times and the
				// call does nothing.
				foreach (global::Microsoft.VisualStudio.Modeling.ElementLink elementLink in global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments.GetLinks(flowGraphFlowGraphHasActorsFlowGraph1, comment))
				{
					// Only the ownership link to the graph is deleted. The comment itself and its
					// CommentReferencesSubjects links are not removed here.
					elementLink.Delete(global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments.FlowGraphDomainRoleId, global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments.CommentDomainRoleId);
				}
				return;
			}
			base.MergeDisconnect(sourceElement);
		}
		#endregion
	}
	#endregion
}
