namespace dorbevo.Modelling.Components
{
	#region ComponentsDesignerDomainModel domain specific model element types
	#region Domain model element type DomainClass: Connection
	/// <summary>
	/// Domain Relationship Connection
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.Components.Connection.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.Components.Connection.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.DomainRelationship()]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("d1123758-e6a9-4595-91b0-321485cb7739")]
	public class Connection : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor, domain class Id
		/// <summary>
		/// Connection domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xd1123758, 0xe6a9, 0x4595, 0x91, 0xb0, 0x32, 0x14, 0x85, 0xcb, 0x77, 0x39);
		#endregion
		#region Constructors
		/// <summary>
		/// Constructor.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "Using constructors to set role players for convenience.")]
		public Connection(global::dorbevo.Modelling.Components.ComponentPort source, global::dorbevo.Modelling.Components.ComponentPort target)
			: base((source != null ? source.Partition : null), new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] { new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::dorbevo.Modelling.Components.Connection.SourceDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::dorbevo.Modelling.Components.Connection.TargetDomainRoleId, target) }, null)
		{
		}
		/// <summary>
		/// Constructor called during TX Rehydration (MsgId=2815) before all relationship role assignments are processed.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <remarks>
		/// PropertyAssignments on a Link ElementCreatedEvent are processed after the relationship is fixed up--i.e., NOT in this constructor.
		/// </remarks>
		public Connection(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this((store != null ? store.DefaultPartition : null), roleAssignments, null)
		{
		}
		/// <summary>
		/// Constructor called during TX Rehydration (MsgId=2815) before all relationship role assignments are processed.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once all other initialization has occurred.</param>
		/// <remarks>
		/// PropertyAssignments on a Link ElementCreatedEvent are processed after the relationship is fixed up--i.e., NOT in this constructor.
		/// </remarks>
		public Connection(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), roleAssignments, propertyAssignments)
		{
		}
		/// <summary>
		/// Constructor called during partition deserialization (currently MsgId=1201/MsgId=2815) before all relationship role assignments are processed.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <remarks>
		/// PropertyAssignments on a Link ElementCreatedEvent are processed after the relationship is fixed up--i.e., NOT in this constructor.
		/// </remarks>
		public Connection(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}
		/// <summary>
		/// Constructor called during partition deserialization (currently MsgId=1201) before all relationship role assignments are processed.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once all other initialization has occurred.</param>
		/// <remarks>
		/// PropertyAssignments on a Link ElementCreatedEvent are processed after the relationship is fixed up--i.e., NOT in this constructor.
		/// </remarks>
		public Connection(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion
		#region Role Properties
		/// <summary>
		/// Source Domain Role id.
		/// </summary>
		public static readonly global::System.Guid SourceDomainRoleId = new global::System.Guid(0x6400579d, 0x3998, 0x4f75, 0xb0, 0xa2, 0x6d, 0x3f, 0x2b, 0x4f, 0xb4, 0x5b);
		/// <summary>
		/// Source Domain Role accessor
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.Components.Connection/Source.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.Components.Connection/Source.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName = "Targets", PropertyDisplayNameKey="dorbevo.Modelling.Components.Connection/Source.PropertyDisplayName", Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("6400579d-3998-4f75-b0a2-6d3f2b4fb45b")]
		public virtual global::dorbevo.Modelling.Components.ComponentPort Source
		{
			// The getter casts the Source role player to ComponentPort. The role only ever holds
			// ComponentPort instances, so the cast holds.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return (global::dorbevo.Modelling.Components.ComponentPort)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer((global::Microsoft.VisualStudio.Modeling.ElementLink)this, global::dorbevo.Modelling.Components.Connection.SourceDomainRoleId); }
			// Setting the Source property re-points this link at another port. The Target side
			// stays as it was.
			[global::System.Diagnostics.DebuggerStepThrough]
			set { global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer((global::Microsoft.VisualStudio.Modeling.ElementLink)this, global::dorbevo.Modelling.Components.Connection.SourceDomainRoleId, value); }
		}
		/// <summary>
		/// Gets a LinkedElementCollection&lt;ComponentPort&gt; instance of all dorbevo.Modelling.Components.ComponentPort instances linked to this dorbevo.Modelling.Components.ComponentPort instance targetInstance via Connection.Source.
		/// </summary>
		/// <param name="element">dorbevo.Modelling.Components.ComponentPort instance to be used as the target of the Connection.Source relationship.</param>
		/// <returns>LinkedElementCollection&lt;ComponentPort&gt; instance of all the linked elements.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.Components.ComponentPort> GetSources(global::dorbevo.Modelling.Components.ComponentPort element)
		{
			// Connection.Source's collection is built on the port's Target role id, because a port
			// that plays Target in a link sees the ports at the Source end of that link. Swapping
			// the two ids would return the opposite direction.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.Components.ComponentPort>(element, global::dorbevo.Modelling.Components.Connection.TargetDomainRoleId);
		}
		/// <summary>
		/// Target Domain Role id.
		/// </summary>
		public static readonly global::System.Guid TargetDomainRoleId = new global::System.Guid(0x28b27089, 0x7827, 0x469b, 0x9c, 0xe2, 0xd5, 0xde, 0xa9, 0x1a, 0x56, 0xba);
		/// <summary>
		/// Target Domain Role accessor
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.Components.Connection/Target.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.Components.Connection/Target.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName = "Sources", PropertyDisplayNameKey="dorbevo.Modelling.Components.Connection/Target.PropertyDisplayName", Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("28b27089-7827-469b-9ce2-d5dea91a56ba")]
		public virtual global::dorbevo.Modelling.Components.ComponentPort Target
		{
			// The Target role player is cast to ComponentPort in the same way as Source.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return (global::dorbevo.Modelling.Components.ComponentPort)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer((global::Microsoft.VisualStudio.Modeling.ElementLink)this, global::dorbevo.Modelling.Components.Connection.TargetDomainRoleId); }
			// Setting the Target property re-points this link's Target. The Source side stays as
			// it was.
			[global::System.Diagnostics.DebuggerStepThrough]
			set { global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer((global::Microsoft.VisualStudio.Modeling.ElementLink)this, global::dorbevo.Modelling.Components.Connection.TargetDomainRoleId, value); }
		}
		/// <summary>
		/// Gets a LinkedElementCollection&lt;ComponentPort&gt; instance of all dorbevo.Modelling.Components.ComponentPort instances linked to this dorbevo.Modelling.Components.ComponentPort instance sourceInstance via Connection.Target.
		/// </summary>
		/// <param name="element">dorbevo.Modelling.Components.ComponentPort instance to be used as the source of the Connection.Target relationship.</param>
		/// <returns>LinkedElementCollection&lt;ComponentPort&gt; instance of all the linked elements.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.Components.ComponentPort> GetTargets(global::dorbevo.Modelling.Components.ComponentPort element)
		{
			// This one is built on Source role id: a port that plays Source in a link sees the
			// ports at the Target end. This mirrors GetSources and must stay opposite to it.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.Components.ComponentPort>(element, global::dorbevo.Modelling.Components.Connection.SourceDomainRoleId);
		}
		#endregion
		#region Properties
		/// <summary>
		/// SourceRoleName domain property Id.
		/// </summary>
		public static readonly global::System.Guid SourceRoleNameDomainPropertyId = new global::System.Guid(0xa55d29d4, 0x4020, 0x420d, 0x94, 0xb2, 0x57, 0x0f, 0x24, 0x7e, 0xad, 0x1e);
		/// <summary>
		/// SourceRoleName domain property getter.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.Components.Connection/SourceRoleName.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.Components.Connection/SourceRoleName.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValue("")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("a55d29d4-4020-420d-94b2-570f247ead1e")]
		public string SourceRoleName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return this.sourceRoleNamePropertyStorage;}
			[global::System.Diagnostics.DebuggerStepThrough]
			set { global::dorbevo.Modelling.Components.Connection.SourceRoleNamePropertyHandler.Instance.SetValue(this, value); }
		}
		/// <summary>
		/// The property starts as an empty string, matching its DefaultValue(""), so a new link
		/// that has not been named reads "" rather than null. Setting null through the handler is
		/// still allowed and is stored as is.
		/// </summary>
		private string sourceRoleNamePropertyStorage = string.Empty;
		/// <summary>
		/// DomainPropertyValueHandler for handling Connection.SourceRoleName.
		/// </summary>
		internal sealed class SourceRoleNamePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dorbevo.Modelling.Components.Connection, string>
		{
			/// <summary>
			/// The private constructor means the only instance is the static Instance, and property
			/// setters always go through it.
			/// </summary>
			private SourceRoleNamePropertyHandler()
			{
			}
			/// <summary>
			/// SourceRoleName domain property Id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return global::dorbevo.Modelling.Components.Connection.SourceRoleNameDomainPropertyId; }
			}
			/// <summary>
			/// GetValue internal method for handling Connection.SourceRoleName.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
			public sealed override string GetValue(global::dorbevo.Modelling.Components.Connection element)
			{
				// GetValue reads the field directly, so a null element has to be rejected here
				// before it is dereferenced.
				if (element == null) throw new global::System.ArgumentNullException("element");
				return element.sourceRoleNamePropertyStorage;
			}
			/// <summary>
			/// SetValue internal method for handling Connection.SourceRoleName.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
			public sealed override void SetValue(global::dorbevo.Modelling.Components.Connection element, string newValue)
			{
				// A null element is rejected before GetValue is called, so the exception names
				// this method's argument.
				if (element == null) throw new global::System.ArgumentNullException("element");
				string oldValue = this.GetValue(element);
				// The comparison is by string value, so assigning the same text again raises no
				// ValueChanging or ValueChanged events and records no change.
				if (newValue != oldValue)
				{
					// ValueChanging must run before the field is written, and ValueChanged after
					// it, so handlers see the old value and then the new one. If they are
					// reordered, listeners read a value that does not match the stage they are in.
					this.ValueChanging(element, oldValue, newValue);
					element.sourceRoleNamePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			/// <summary>
			/// The singleton instance of class Connection.SourceRoleNamePropertyHandler
			/// </summary>
			public static readonly global::dorbevo.Modelling.Components.Connection.SourceRoleNamePropertyHandler Instance = new global::dorbevo.Modelling.Components.Connection.SourceRoleNamePropertyHandler();
		}
		/// <summary>
		/// TargetRoleName domain property Id.
		/// </summary>
		public static readonly global::System.Guid TargetRoleNameDomainPropertyId = new global::System.Guid(0xdd98beca, 0x0fa1, 0x49ea, 0x8a, 0xc4, 0xd4, 0x19, 0x6b, 0xf0, 0x2a, 0xbc);
		/// <summary>
		/// TargetRoleName domain property getter.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.Components.Connection/TargetRoleName.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.Components.Connection/TargetRoleName.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValue("")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("dd98beca-0fa1-49ea-8ac4-d4196bf02abc")]
		public string TargetRoleName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return this.targetRoleNamePropertyStorage;}
			[global::System.Diagnostics.DebuggerStepThrough]
			set { global::dorbevo.Modelling.Components.Connection.TargetRoleNamePropertyHandler.Instance.SetValue(this, value); }
		}
		/// <summary>
		/// The property starts as an empty string to match DefaultValue(""), so an unnamed target
		/// role reads "" rather than null.
		/// </summary>
		private string targetRoleNamePropertyStorage = string.Empty;
		/// <summary>
		/// DomainPropertyValueHandler for handling Connection.TargetRoleName.
		/// </summary>
		internal sealed class TargetRoleNamePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dorbevo.Modelling.Components.Connection, string>
		{
			/// <summary>
			/// The private constructor keeps Instance as the single handler for TargetRoleName.
			/// </summary>
			private TargetRoleNamePropertyHandler()
			{
			}
			/// <summary>
			/// TargetRoleName domain property Id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return global::dorbevo.Modelling.Components.Connection.TargetRoleNameDomainPropertyId; }
			}
			/// <summary>
			/// GetValue internal method for handling Connection.TargetRoleName.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
			public sealed override string GetValue(global::dorbevo.Modelling.Components.Connection element)
			{
				// A null element is rejected before the field is read.
				if (element == null) throw new global::System.ArgumentNullException("element");
				return element.targetRoleNamePropertyStorage;
			}
			/// <summary>
			/// SetValue internal method for handling Connection.TargetRoleName.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
			public sealed override void SetValue(global::dorbevo.Modelling.Components.Connection element, string newValue)
			{
				// The null check comes first, so GetValue is never reached with a null element.
				if (element == null) throw new global::System.ArgumentNullException("element");
				string oldValue = this.GetValue(element);
				// The comparison is by string value, so setting the same role name again is a
				// no-op and raises no events.
				if (newValue != oldValue)
				{
					// ValueChanging runs before the field is written and ValueChanged after it, in
					// the same order as for SourceRoleName. The change notifications depend on
					// this order.
					this.ValueChanging(element, oldValue, newValue);
					element.targetRoleNamePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			/// <summary>
			/// The singleton instance of class Connection.TargetRoleNamePropertyHandler
			/// </summary>
			public static readonly global::dorbevo.Modelling.Components.Connection.TargetRoleNamePropertyHandler Instance = new global::dorbevo.Modelling.Components.Connection.TargetRoleNamePropertyHandler();
		}
		#endregion
		#region Role players
		/// <summary>
		/// Gets the Connection links to dorbevo.Modelling.Components.ComponentPort via Connection.Source
		/// </summary>
		/// <param name="sourceInstance">The instance of dorbevo.Modelling.Components.ComponentPort to link to.</param>
		/// <returns>ReadOnlyCollection&lt;Connection&gt; of all the links.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.Components.Connection> GetLinksToTargets(global::dorbevo.Modelling.Components.ComponentPort sourceInstance)
		{
			// This returns the links where sourceInstance plays Source, meaning the outgoing
			// connections of that port. The result is read-only.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.Components.Connection>(sourceInstance, global::dorbevo.Modelling.Components.Connection.SourceDomainRoleId);
		}
		/// <summary>
		/// Gets the Connection links to dorbevo.Modelling.Components.ComponentPort via Connection.Target
		/// </summary>
		/// <param name="targetInstance">The instance of dorbevo.Modelling.Components.ComponentPort to link to.</param>
		/// <returns>ReadOnlyCollection&lt;Connection&gt; of all the links.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.Components.Connection> GetLinksToSources(global::dorbevo.Modelling.Components.ComponentPort targetInstance)
		{
			// This returns the links where targetInstance plays Target, meaning the incoming
			// connections of that port.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.Components.Connection>(targetInstance, global::dorbevo.Modelling.Components.Connection.TargetDomainRoleId);
		}
		/// <summary>
		/// Gets the Connection links between source and target.
		/// </summary>
		/// <param name="source">The element to be used as the source of the link.</param>
		/// <param name="target">The element to be used as the target of the link.</param>
		/// <returns>ReadOnlyCollection&lt;Connection&gt; of all the links.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.Components.Connection> GetLinks(global::dorbevo.Modelling.Components.ComponentPort source, global::dorbevo.Modelling.Components.ComponentPort target)
		{
			// Both role ends are ZeroMany, and nothing here stops two Connection links between the
			// same pair of ports, so every match is gathered rather than only the first. If there
			// is no match, the result is an empty read-only list, never null.
			global::System.Collections.Generic.List<global::dorbevo.Modelling.Components.Connection> links = new global::System.Collections.Generic.List<global::dorbevo.Modelling.Components.Connection>();
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.Components.Connection> elementLinks = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.Components.Connection>(source, global::dorbevo.Modelling.Components.Connection.SourceDomainRoleId);
			// Only links where the port plays Source are scanned, so a link running from target
			// back to source is never found here. To look up both directions, call the method a
			// second time with the arguments swapped.
			foreach (global::dorbevo.Modelling.Components.Connection elementLink in elementLinks)
			{
				// target.Equals is called on the argument, so a null target throws
				// NullReferenceException as soon as source has at least one outgoing link. With no
				// outgoing links the result is just empty. Links are matched by element identity,
				// so two ports with the same names are still different ports.
				if (target.Equals(elementLink.Target))
				{
					links.Add(elementLink);
				}
			}
			// AsReadOnly wraps the list built above, so callers cannot add or remove links through
			// the result. The result is a snapshot and will not reflect links added later.
			return links.AsReadOnly();
		}
		/// <summary>
		/// Gets the Connection link between "source" and "target".
		/// </summary>
		/// <param name="source">The element to be used as the source of the link.</param>
		/// <param name="target">The element to be used as the target of the link.</param>
		/// <returns>The Connection link.  Null if the link does not exist.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.Components.Connection GetLink(global::dorbevo.Modelling.Components.ComponentPort source, global::dorbevo.Modelling.Components.ComponentPort target)
		{
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.Components.Connection> elementLinks = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.Components.Connection>(source, global::dorbevo.Modelling.Components.Connection.SourceDomainRoleId);
			foreach (global::dorbevo.Modelling.Components.Connection elementLink in elementLinks)
			{
				// The first match wins. When there are duplicate links between the same two ports,
				// which one is returned depends on the order the store lists them in, so use
				// GetLinks when every link matters. A null target throws here too, once source has
				// any links.
				if (target.Equals(elementLink.Target))
				{
					return elementLink;
				}
			}
			// Null means that no link runs from source to target in that direction. It does not
			// mean there is no link from target to source.
			return null;
		}
		#endregion
	}
	#endregion // DomainClass Connection

	#region Domain model element type DomainClass: ComponentHasPorts
	/// <summary>
	/// Domain Relationship ComponentHasPorts
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.Components.ComponentHasPorts.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.Components.ComponentHasPorts.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.DomainRelationship(IsEmbedding = true)]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("acbef5cf-79bc-49fb-800a-d29e39dc9314")]
	public class ComponentHasPorts : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor, domain class Id
		/// <summary>
		/// ComponentHasPorts domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xacbef5cf, 0x79bc, 0x49fb, 0x80, 0x0a, 0xd2, 0x9e, 0x39, 0xdc, 0x93, 0x14);
		#endregion
		#region Constructors
		/// <summary>
		/// Constructor.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "Using constructors to set role players for convenience.")]
		public ComponentHasPorts(global::dorbevo.Modelling.Components.Component source, global::dorbevo.Modelling.Components.ComponentPort target)
			: base((source != null ? source.Partition : null), new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] { new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::dorbevo.Modelling.Components.ComponentHasPorts.ComponentDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::dorbevo.Modelling.Components.ComponentHasPorts.PortDomainRoleId, target) }, null)
		{
		}
		/// <summary>
		/// Constructor called during TX Rehydration (MsgId=2815) before all relationship role assignments are processed.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <remarks>
		/// PropertyAssignments on a Link ElementCreatedEvent are processed after the relationship is fixed up--i.e., NOT in this constructor.
		/// </remarks>
		public ComponentHasPorts(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this((store != null ? store.DefaultPartition : null), roleAssignments, null)
		{
		}
		/// <summary>
		/// Constructor called during TX Rehydration (MsgId=2815) before all relationship role assignments are processed.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once all other initialization has occurred.</param>
		/// <remarks>
		/// PropertyAssignments on a Link ElementCreatedEvent are processed after the relationship is fixed up--i.e., NOT in this constructor.
		/// </remarks>
		public ComponentHasPorts(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), roleAssignments, propertyAssignments)
		{
		}
		/// <summary>
		/// Constructor called during partition deserialization (currently MsgId=1201/MsgId=2815) before all relationship role assignments are processed.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <remarks>
		/// PropertyAssignments on a Link ElementCreatedEvent are processed after the relationship is fixed up--i.e., NOT in this constructor.
		/// </remarks>
		public ComponentHasPorts(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}
		/// <summary>
		/// Constructor called during partition deserialization (currently MsgId=1201) before all relationship role assignments are processed.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once all other initialization has occurred.</param>
		/// <remarks>
		/// PropertyAssignments on a Link ElementCreatedEvent are processed after the relationship is fixed up--i.e., NOT in this constructor.
		/// </remarks>
		public ComponentHasPorts(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion
		#region Role Properties
		/// <summary>
		/// Component Domain Role id.
		/// </summary>
		public static readonly global::System.Guid ComponentDomainRoleId = new global::System.Guid(0xfd071474, 0xbfb6, 0x4d27, 0x98, 0x20, 0x46, 0x13, 0x6a, 0x9e, 0xa4, 0x4e);
		/// <summary>
		/// Accessor for Component Domain Role dorbevo.Modelling.Components.Component
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.Components.ComponentHasPorts/Component.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.Components.ComponentHasPorts/Component.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName = "Ports", PropertyDisplayNameKey="dorbevo.Modelling.Components.ComponentHasPorts/Component.PropertyDisplayName", Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("fd071474-bfb6-4d27-9820-46136a9ea44e")]
		public virtual global::dorbevo.Modelling.Components.Component Component
		{
			// The Component getter casts the Source role player of the embedding link.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return (global::dorbevo.Modelling.Components.Component)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer((global::Microsoft.VisualStudio.Modeling.ElementLink)this, global::dorbevo.Modelling.Components.ComponentHasPorts.ComponentDomainRoleId); }
			// Setting Component moves the port under a different component. Deleting the new owner
			// later deletes the port along with it.
			[global::System.Diagnostics.DebuggerStepThrough]
			set { global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer((global::Microsoft.VisualStudio.Modeling.ElementLink)this, global::dorbevo.Modelling.Components.ComponentHasPorts.ComponentDomainRoleId, value); }
		}
		/// <summary>
		/// Gets the dorbevo.Modelling.Components.Component instance targetInstance via ComponentHasPorts.Ports.
		/// </summary>
		/// <param name="element">The other end of the relationship.</param>
		/// <returns>The dorbevo.Modelling.Components.Component instance at the other end of the relationship.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.Components.Component GetComponent(global::dorbevo.Modelling.Components.ComponentPort element)
		{
			// The lookup goes from the port through PortDomainRoleId, so a port gets back its
			// single owning Component. The "as" cast gives null when the port has no owner yet.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, global::dorbevo.Modelling.Components.ComponentHasPorts.PortDomainRoleId) as global::dorbevo.Modelling.Components.Component;
		}
		/// <summary>
		/// Sets the dorbevo.Modelling.Components.Component instance targetInstance via ComponentHasPorts.Ports.
		/// </summary>
		/// <param name="element">The other end of the relationship.</param>
		/// <param name="newComponent">The instance of dorbevo.Modelling.Components.Component at the other end of the relationship.<br />
		/// If the value is set to null, removes the existing linked element.
		/// </param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetComponent(global::dorbevo.Modelling.Components.ComponentPort element, global::dorbevo.Modelling.Components.Component newComponent)
		{
			// Passing null removes the port's ComponentHasPorts link. The Port role has
			// multiplicity One and PropagatesDelete, so an owner-less port does not satisfy that
			// multiplicity.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, global::dorbevo.Modelling.Components.ComponentHasPorts.PortDomainRoleId, newComponent);
		}
		/// <summary>
		/// Port Domain Role id.
		/// </summary>
		public static readonly global::System.Guid PortDomainRoleId = new global::System.Guid(0x2c6eacb5, 0x24f5, 0x4f4e, 0xb1, 0xe3, 0xac, 0x79, 0x50, 0x45, 0xa7, 0x99);
		/// <summary>
		/// Accessor for Port Domain Role dorbevo.Modelling.Components.ComponentPort
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.Components.ComponentHasPorts/Port.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.Components.ComponentHasPorts/Port.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName = "Component", PropertyDisplayNameKey="dorbevo.Modelling.Components.ComponentHasPorts/Port.PropertyDisplayName", PropagatesDelete = true, Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.One)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("2c6eacb5-24f5-4f4e-b1e3-ac795045a799")]
		public virtual global::dorbevo.Modelling.Components.ComponentPort Port
		{
			// Port role players are always cast to ComponentPort. Deleting the owning Component
			// removes this link and, because of PropagatesDelete, the port as well.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return (global::dorbevo.Modelling.Components.ComponentPort)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer((global::Microsoft.VisualStudio.Modeling.ElementLink)this, global::dorbevo.Modelling.Components.ComponentHasPorts.PortDomainRoleId); }
			// Setting Port swaps which port this link embeds. The new port must not already have
			// an owner, because of the role's multiplicity of One.
			[global::System.Diagnostics.DebuggerStepThrough]
			set { global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer((global::Microsoft.VisualStudio.Modeling.ElementLink)this, global::dorbevo.Modelling.Components.ComponentHasPorts.PortDomainRoleId, value); }
		}
		/// <summary>
		/// Gets a LinkedElementCollection&lt;ComponentPort &gt; instance of all dorbevo.Modelling.Components.ComponentPort instances linked to this dorbevo.Modelling.Components.Component instance sourceInstance via ComponentHasPorts.Component.
		/// </summary>
		/// <param name="element">dorbevo.Modelling.Components.Component instance to be used as the source of the ComponentHasPorts.Component relationship.</param>
		/// <returns>LinkedElementCollection&lt;ComponentPort &gt; instance of all the links.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.Components.ComponentPort> GetPorts(global::dorbevo.Modelling.Components.Component element)
		{
			// The collection is keyed on the Component role id and lists every port that this
			// component embeds. Because ComponentHasPorts is an embedding relationship, each port
			// appears under at most one component.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.Components.ComponentPort>(element, global::dorbevo.Modelling.Components.ComponentHasPorts.ComponentDomainRoleId);
		}
		#endregion
		#region Role players
		/// <summary>
		/// Gets the ComponentHasPorts links to dorbevo.Modelling.Components.ComponentPort via ComponentHasPorts.Component
		/// </summary>
		/// <param name="componentInstance">The instance of dorbevo.Modelling.Components.Component to link to.</param>
		/// <returns>ReadOnlyCollection&lt;ComponentHasPorts&gt; of all the links.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.Components.ComponentHasPorts> GetLinksToPorts(global::dorbevo.Modelling.Components.Component componentInstance)
		{
			// This returns the embedding links from a component, one per owned port, and the
			// result is read-only.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.Components.ComponentHasPorts>(componentInstance, global::dorbevo.Modelling.Components.ComponentHasPorts.ComponentDomainRoleId);
		}
		/// <summary>
		/// Gets the ComponentHasPorts link to dorbevo.Modelling.Components.Component via ComponentHasPorts.Port
		/// </summary>
		/// <param name="portInstance">The instance of dorbevo.Modelling.Components.ComponentPort to link to.</param>
		/// <returns>The ComponentHasPorts link.  Null if the link does not exist.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.Components.ComponentHasPorts GetLinkToComponent(global::dorbevo.Modelling.Components.ComponentPort portInstance)
		{
			// The links are read from the port side through PortDomainRoleId, so only the link
			// that owns this port is found.
			global::System.Collections.Generic.IList<ComponentHasPorts> elementLinks = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.Components.ComponentHasPorts>(portInstance, global::dorbevo.Modelling.Components.ComponentHasPorts.PortDomainRoleId);
			// A port that is not yet embedded, or has been detached, has no owning link, so the
			// method returns null instead of indexing into an empty list.
			if (elementLinks.Count == 0)
				return null;
			// Taking the first element is enough because the Port role's multiplicity is One, so a
			// port has at most one owning ComponentHasPorts link.
			return elementLinks[0];
		}
		/// <summary>
		/// Gets the ComponentHasPorts links between source and target.
		/// </summary>
		/// <param name="source">The element to be used as the source of the link.</param>
		/// <param name="target">The element to be used as the target of the link.</param>
		/// <returns>ReadOnlyCollection&lt;ComponentHasPorts&gt; of all the links.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.Components.ComponentHasPorts> GetLinks(global::dorbevo.Modelling.Components.Component source, global::dorbevo.Modelling.Components.ComponentPort target)
		{
			// The result is a list for symmetry with Connection.GetLinks. Under the embedding, at
			// most one entry can match, and if there is none the list is empty.
			global::System.Collections.Generic.List<global::dorbevo.Modelling.Components.ComponentHasPorts> links = new global::System.Collections.Generic.List<global::dorbevo.Modelling.Components.ComponentHasPorts>();
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.Components.ComponentHasPorts> elementLinks = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.Components.ComponentHasPorts>(source, global::dorbevo.Modelling.Components.ComponentHasPorts.ComponentDomainRoleId);
			foreach (global::dorbevo.Modelling.Components.ComponentHasPorts elementLink in elementLinks)
			{
				// This throws on a null target once source has any ports. A port belongs to only
				// one component, so the list holds at most one link.
				if (target.Equals(elementLink.Port))
				{
					links.Add(elementLink);
				}
			}
			return links.AsReadOnly();
		}
		/// <summary>
		/// Gets the ComponentHasPorts link between "source" and "target".
		/// </summary>
		/// <param name="source">The element to be used as the source of the link.</param>
		/// <param name="target">The element to be used as the target of the link.</param>
		/// <returns>The ComponentHasPorts link.  Null if the link does not exist.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.Components.ComponentHasPorts GetLink(global::dorbevo.Modelling.Components.Component source, global::dorbevo.Modelling.Components.ComponentPort target)
		{
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.Components.ComponentHasPorts> elementLinks = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.Components.ComponentHasPorts>(source, global::dorbevo.Modelling.Components.ComponentHasPorts.ComponentDomainRoleId);
			foreach (global::dorbevo.Modelling.Components.ComponentHasPorts elementLink in elementLinks)
			{
				// A null target throws here once the component has ports. The first match is the
				// only one possible, because each port has a single owner.
				if (target.Equals(elementLink.Port))
				{
					return elementLink;
				}
			}
			// Null means that target is not one of this component's ports. It may belong to
			// another component or to none.
			return null;
		}
		#endregion
	}
	#endregion // DomainClass ComponentHasPorts

	#endregion // ComponentsDesignerDomainModel domain specific model element types
}
