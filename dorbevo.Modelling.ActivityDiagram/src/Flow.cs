#pragma warning disable 1591

using DslModeling = global::Microsoft.VisualStudio.Modeling;
using DslDesign = global::Microsoft.VisualStudio.Modeling.Design;

namespace dorbevo.Modelling.ActivityDiagram
{
	// Domain Relationship Instance: Flow
	#region Flow domain relationship
	/// <summary>
	/// Custom domain relationship.
	/// </summary>
	[DslDesign::DisplayNameResource("dorbevo.Modelling.ActivityDiagram.Flow.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DslDesign::DescriptionResource("dorbevo.Modelling.ActivityDiagram.Flow.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DslModeling::DomainObjectId("d88f82a4-64e1-4cdf-96b6-ce70285da691")]
	[DslModeling::DomainRelationship]
	[global::System.CLSCompliant(true)]
	public class Flow : DslModeling::ElementLink
	{
		#region Constructor, domain relationship type, and role properties

		/// <summary>
		/// Flow domain relationship id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xd88f82a4, 0x64e1, 0x4cdf, 0x96, 0xb6, 0xce, 0x70, 0x28, 0x5d, 0xa6, 0x91);
		#region FlowFrom domain role

		/// <summary>
		/// FlowFrom domain role id.
		/// </summary>
		public static readonly global::System.Guid FlowFromDomainRoleId = new global::System.Guid(0x3a35ac53, 0x0e09, 0x400a, 0xb1, 0x87, 0xa5, 0xd1, 0x5b, 0x39, 0xb2, 0x77);
		#endregion
		#region FlowTo domain role

		/// <summary>
		/// FlowTo domain role id.
		/// </summary>
		public static readonly global::System.Guid FlowToDomainRoleId = new global::System.Guid(0x5b510c32, 0xa73e, 0x4238, 0xa4, 0x12, 0x9c, 0x2c, 0xa2, 0x65, 0x41, 0x07);
		#endregion
		/// <summary>
		/// Initializes a new instance of <see cref="Flow"/>.
		/// </summary>
		public Flow(global::dorbevo.Modelling.ActivityDiagram.FlowElement source, global::dorbevo.Modelling.ActivityDiagram.FlowElement target) :
			base(source != null ? source.Partition : null, new DslModeling::RoleAssignment[] { new DslModeling::RoleAssignment(FlowFromDomainRoleId, source), new DslModeling::RoleAssignment(FlowToDomainRoleId, target) }, null)
		{
		}
		/// <summary>
		/// Initializes a new instance of <see cref="Flow"/>.
		/// </summary>
		public Flow(DslModeling::Store store, params DslModeling::RoleAssignment[] roleAssignments) :
			base(store != null ? store.DefaultPartition : null, roleAssignments, null)
		{
		}
		/// <summary>
		/// Initializes a new instance of <see cref="Flow"/>.
		/// </summary>
		public Flow(DslModeling::Store store, DslModeling::RoleAssignment[] roleAssignments, DslModeling::PropertyAssignment[] propertyAssignments) :
			base(store != null ? store.DefaultPartition : null, roleAssignments, propertyAssignments)
		{
		}
		/// <summary>
		/// Initializes a new instance of <see cref="Flow"/>.
		/// </summary>
		public Flow(DslModeling::Partition partition, params DslModeling::RoleAssignment[] roleAssignments) :
			base(partition, roleAssignments, null)
		{
		}
		/// <summary>
		/// Initializes a new instance of <see cref="Flow"/>.
		/// </summary>
		public Flow(DslModeling::Partition partition, DslModeling::RoleAssignment[] roleAssignments, DslModeling::PropertyAssignment[] propertyAssignments) :
			base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion
		#region Role Properties

		#region FlowFrom

		/// <summary>
		/// Gets or sets the role player for role FlowFrom
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Generated code.")]
		[DslDesign::DisplayNameResource("dorbevo.Modelling.ActivityDiagram.Flow/FlowFrom.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[DslDesign::DescriptionResource("dorbevo.Modelling.ActivityDiagram.Flow/FlowFrom.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[DslModeling::DomainObjectId("3a35ac53-0e09-400a-b187-a5d15b39b277")]
		[DslModeling::DomainRole(DslModeling::DomainRoleOrder.Source, PropertyName="FlowTo", Multiplicity= DslModeling::Multiplicity.ZeroMany, PropertyDisplayNameKey="dorbevo.Modelling.ActivityDiagram.Flow/FlowFrom.PropertyDisplayName")]
		public virtual global::dorbevo.Modelling.ActivityDiagram.FlowElement FlowFrom
		{
			// DebuggerStepThrough makes the debugger step over these one-line accessors instead of
			// stopping inside them.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the element at the source end from the store; a role player of another
				// type would make the cast throw InvalidCastException.
				return (global::dorbevo.Modelling.ActivityDiagram.FlowElement)DslModeling::DomainRoleInfo.GetRolePlayer(this, FlowFromDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Assigning here re-points this existing link to a different source instead of
				// creating a new link, which is the role-player change that
				// ConnectorRolePlayerChanged is registered to react to for Flow.
				DslModeling::DomainRoleInfo.SetRolePlayer(this, FlowFromDomainRoleId, value);
			}
		}
		#endregion
		#region FlowTo

		/// <summary>
		/// Gets or sets the role player for role FlowTo
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Generated code.")]
		[DslDesign::DisplayNameResource("dorbevo.Modelling.ActivityDiagram.Flow/FlowTo.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[DslDesign::DescriptionResource("dorbevo.Modelling.ActivityDiagram.Flow/FlowTo.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[DslModeling::DomainObjectId("5b510c32-a73e-4238-a412-9c2ca2654107")]
		[DslModeling::DomainRole(DslModeling::DomainRoleOrder.Target, PropertyName="FlowFrom", Multiplicity= DslModeling::Multiplicity.ZeroMany, PropertyDisplayNameKey="dorbevo.Modelling.ActivityDiagram.Flow/FlowTo.PropertyDisplayName")]
		public virtual global::dorbevo.Modelling.ActivityDiagram.FlowElement FlowTo
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Mirror of FlowFrom: reads the element at the target end of the link.
				return (global::dorbevo.Modelling.ActivityDiagram.FlowElement)DslModeling::DomainRoleInfo.GetRolePlayer(this, FlowToDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Re-points the link to a new target in place, like the FlowFrom setter.
				DslModeling::DomainRoleInfo.SetRolePlayer(this, FlowToDomainRoleId, value);
			}
		}
		#endregion

		#endregion
		#region Role Instances
		/// <summary>
		/// FlowFrom element collection.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Not all elements generated need this accessor.")]
		public static DslModeling::LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.FlowElement> GetFlowFrom(global::dorbevo.Modelling.ActivityDiagram.FlowElement element)
		{
			// The role id names the role the given element plays, not the one returned: element
			// sits at the FlowTo end, so the collection holds the sources of its incoming flows.
			// For flows A→C and B→C, GetFlowFrom(C) yields A and B.
			return new DslModeling::LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.FlowElement>(element, FlowToDomainRoleId);
		}
		/// <summary>
		/// FlowTo element collection.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Not all elements generated need this accessor.")]
		public static DslModeling::LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.FlowElement> GetFlowTo(global::dorbevo.Modelling.ActivityDiagram.FlowElement element)
		{
			// Here element plays FlowFrom, so the collection holds the targets of its outgoing
			// flows; for A→B and A→C, GetFlowTo(A) yields B and C. The crossed role ids in these
			// two methods match the PropertyName values in the DomainRole attributes above.
			return new DslModeling::LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.FlowElement>(element, FlowFromDomainRoleId);
		}
		#endregion
		#region Custom domain properties instance
		#region Guard domain property

		/// <summary>
		/// Guard domain property id.
		/// </summary>
		public static readonly global::System.Guid GuardDomainPropertyId = new global::System.Guid(0x42974140, 0xcbe0, 0x48ac, 0x85, 0xfe, 0x90, 0xf7, 0x28, 0x67, 0x51, 0x94);
		/// <summary>
		/// Value handler through which the store reads and writes Guard; it keeps no state of its
		/// own, is reached through Instance, and is tied to the property by GuardDomainPropertyId.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
		internal sealed class GuardPropertyHandler : DslModeling::DomainPropertyValueHandler<global::dorbevo.Modelling.ActivityDiagram.Flow, string>
		{
			/// <summary>
			/// Private so that Instance remains the only handler object.
			/// </summary>
			private GuardPropertyHandler()
			{
			}
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// The same id that DecoratorPropertyChanged compares against to decide whether
					// to refresh the Guard decorator.
					return GuardDomainPropertyId;
				}
			}
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "Generated code.")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Generated code.")]
			public sealed override string GetValue(global::dorbevo.Modelling.ActivityDiagram.Flow element)
			{
				// A null element throws ArgumentNullException before the field is touched.
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				// Returns the raw backing field, which starts as string.Empty.
				return element.guardPropertyStorage;
			}
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Generated code.")]
			public sealed override void SetValue(global::dorbevo.Modelling.ActivityDiagram.Flow element, string newValue)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				// Reads the current value through GetValue, the same source the Guard getter uses,
				// before comparing.
				string oldValue = GetValue(element);
				// String value equality: writing the same text again raises no notifications,
				// while null and the empty string count as different values.
				if (newValue != oldValue)
				{
					// ValueChanging is called before the write, while the old value is still
					// stored.
					ValueChanging(element, oldValue, newValue);
					// Stores the new text between the two notifications. Example: Guard "" set to
					// "x > 0" calls ValueChanging("", "x > 0"), writes the field, then
					// ValueChanged("", "x > 0").
					element.guardPropertyStorage = newValue;
					// Called after the write so the store's change handling, which can include the
					// DecoratorPropertyChanged rule, sees the new value.
					ValueChanged(element, oldValue, newValue);
				}
			}
			/// <summary>
			/// Shared handler used by the Guard setter.
			/// </summary>
			public static readonly GuardPropertyHandler Instance = new GuardPropertyHandler();
		}
		/// <summary>
		/// Backing field for Guard; its empty-string start matches the DefaultValue("") attribute,
		/// so a new flow begins with no guard text.
		/// </summary>
		private string guardPropertyStorage = string.Empty;
		/// <summary>
		/// Gets or sets the value of Guard.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Generated code.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Generated code.")]
		[global::System.ComponentModel.Editor(typeof(global::System.ComponentModel.Design.MultilineStringEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
		[DslDesign::DisplayNameResource("dorbevo.Modelling.ActivityDiagram.Flow/Guard.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[DslDesign::DescriptionResource("dorbevo.Modelling.ActivityDiagram.Flow/Guard.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValue("")]
		[DslModeling::DomainObjectId("42974140-cbe0-48ac-85fe-90f728675194")]
		public string Guard
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the field directly; only writes go through the handler.
				return this.guardPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Writes go through the handler so equal values are skipped and real changes are
				// notified; assigning the field directly would bypass both.
				GuardPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion
		#endregion
		#region GetLinks methods
		/// <summary>
		/// Returns a type-safe collection of links to the FlowTo.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ActivityDiagram.Flow> GetLinksToFlowTo(global::dorbevo.Modelling.ActivityDiagram.FlowElement flowFromInstance)
		{
			// flowFromInstance is matched on the FlowFrom role, so this returns its outgoing Flow
			// links as link objects rather than target elements.
			return DslModeling::DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.Flow>(flowFromInstance, FlowFromDomainRoleId);
		}
		/// <summary>
		/// Returns a type-safe collection of links to the FlowFrom.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ActivityDiagram.Flow> GetLinksToFlowFrom(global::dorbevo.Modelling.ActivityDiagram.FlowElement flowToInstance)
		{
			// Incoming links: flowToInstance is matched on the FlowTo role.
			return DslModeling::DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.Flow>(flowToInstance, FlowToDomainRoleId);
		}
		/// <summary>
		/// Returns a type-safe collection of links between the two specified elements.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ActivityDiagram.Flow> GetLinks(global::dorbevo.Modelling.ActivityDiagram.FlowElement source, global::dorbevo.Modelling.ActivityDiagram.FlowElement target)
		{
			// Collects every match, because ZeroMany on both roles allows several Flow links
			// between the same pair.
			global::System.Collections.Generic.List<global::dorbevo.Modelling.ActivityDiagram.Flow> results = new global::System.Collections.Generic.List<global::dorbevo.Modelling.ActivityDiagram.Flow>();
			// Only the outgoing links of source are scanned; each is then filtered by its target.
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.ActivityDiagram.Flow> linksToTargets = DslModeling::DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.Flow>(source, FlowFromDomainRoleId);
			foreach (global::dorbevo.Modelling.ActivityDiagram.Flow linkInstance in linksToTargets)
			{
				// Equals is called on target, so target must not be null whenever source has
				// outgoing links.
				if (target.Equals(linkInstance.FlowTo))
				{
					results.Add(linkInstance);
				}
			}
			// Read-only view, empty when no link joins the pair. Example: with flows A→B, A→C and
			// A→B, GetLinks(A, B) returns both A→B links.
			return results.AsReadOnly();
		}
		/// <summary>
		/// Returns a type-safe first link between the two specified elements or null if there is no such link.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ActivityDiagram.Flow GetLink(global::dorbevo.Modelling.ActivityDiagram.FlowElement source, global::dorbevo.Modelling.ActivityDiagram.FlowElement target)
		{
			// Same scan as GetLinks, but it stops at the first match in the order GetElementLinks
			// returns.
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.ActivityDiagram.Flow> linksToTargets = DslModeling::DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.Flow>(source, FlowFromDomainRoleId);
			foreach (global::dorbevo.Modelling.ActivityDiagram.Flow linkInstance in linksToTargets)
			{
				if (target.Equals(linkInstance.FlowTo))
				{
					// In the A→B, A→C, A→B example this returns the first A→B link.
					return linkInstance;
				}
			}
			// No outgoing link of source reaches target.
			return null;
		}
		#endregion
	}
	#endregion
}
