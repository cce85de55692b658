using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using System.Diagnostics.CodeAnalysis;
using dorbevo.Modelling.UseCases;

namespace dorbevo.Modelling.UseCases
{
	#region relationship Extend

	/// <summary>
	/// Extend relationship between <see cref="UseCase"/> and <see cref="UseCase"/>
	/// </summary>
	[DescriptionResource("dorbevo.Modelling.UseCases.Extend.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("dorbevo.Modelling.UseCases.Extend.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[DomainObjectId("0685b820-0a5c-4877-bae7-aa3325234471")]
	[DomainRelationship]
	[CLSCompliant(true)]
	public class Extend : ElementLink
	{
	
		/// <summary>
		/// Extend domain relationship id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0x0685b820, 0x0a5c, 0x4877, 0xba, 0xe7, 0xaa, 0x33, 0x25, 0x23, 0x44, 0x71);
		
		#region Domain roles

		/// <summary>
		/// Extend.Extending domain role Id.
		/// </summary>
		public static readonly global::System.Guid ExtendingDomainRoleId = new global::System.Guid(0xc5858be0, 0xf59b, 0x47ed, 0x96, 0xcb, 0x80, 0xe8, 0xb2, 0x5d, 0x4a, 0x4b);

		/// <summary>
		/// Extend DomainRole Extending navigator property.
		/// </summary>
		/// Source role for Extend link.
		[DomainRole(DomainRoleOrder.Source, Multiplicity = Multiplicity.ZeroMany, PropertyName = "Extended", PropertyDisplayNameKey = "dorbevo.Modelling.UseCases.Extend/Extending.PropertyDisplayName")]
		[DisplayNameResource("dorbevo.Modelling.UseCases.Extend/Extending.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.UseCases.Extend/Extending.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[DomainObjectId("c5858be0-f59b-47ed-96cb-80e8b25d4a4b")]	
		public virtual UseCase Extending
		{
			[global::System.Diagnostics.DebuggerStepThroughAttribute]
			get
			{
				// The role player is read from the store by role id on each access, not cached in
				// the link. The cast assumes the player is a UseCase.
				return (UseCase)DomainRoleInfo.GetRolePlayer(this, ExtendingDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThroughAttribute]
			set
			{
				// Assigning a new player re-points this existing link, through the store, rather
				// than creating a second link.
				DomainRoleInfo.SetRolePlayer(this, ExtendingDomainRoleId, value);
			}
		}
	
		/// <summary>
		/// Gets a specialized LinkedElementCollection of Extending instances for which Extended is this UseCase instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThroughAttribute]
		public static LinkedElementCollection<UseCase> GetExtending(UseCase element)
		{
		    // The collection is built on the Extended role id, the role this element plays, and
		    // yields the use cases at the other end. For a use case B extended by A and C,
		    // GetExtending(B) lists A and C. Swapping the role id would return the opposite
		    // direction.
		    return new LinkedElementCollection<UseCase>(element, ExtendedDomainRoleId);
		}
	
		/// <summary>
		/// Extend.Extended domain role Id.
		/// </summary>
		public static readonly global::System.Guid ExtendedDomainRoleId = new global::System.Guid(0xd213d526, 0xd970, 0x45fa, 0x8f, 0xa7, 0xc6, 0xb0, 0xc9, 0x63, 0x48, 0x16);

		/// <summary>
		/// Extend DomainRole Extended navigator property.
		/// </summary>
		/// Target role for the Extend link.
		[DomainRole(DomainRoleOrder.Target, Multiplicity = Multiplicity.ZeroMany, PropertyName = "Extending", PropertyDisplayNameKey = "dorbevo.Modelling.UseCases.Extend/Extended.PropertyDisplayName")]
		[DisplayNameResource("dorbevo.Modelling.UseCases.Extend/Extended.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.UseCases.Extend/Extended.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[DomainObjectId("d213d526-d970-45fa-8fa7-c6b0c9634816")]	
		public virtual UseCase Extended
		{
			[global::System.Diagnostics.DebuggerStepThroughAttribute]
			get
			{
				// Read from the store each time, keyed by the Extended role id.
				return (UseCase)DomainRoleInfo.GetRolePlayer(this, ExtendedDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThroughAttribute]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, ExtendedDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Gets a specialized LinkedElementCollection of Extended instances for which Extending is this UseCase instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThroughAttribute]
		public static LinkedElementCollection<UseCase> GetExtended(UseCase element)
		{
		    // Mirror of GetExtending: element plays the Extending role, so the collection holds
		    // the use cases it extends.
		    return new LinkedElementCollection<UseCase>(element, ExtendingDomainRoleId);
		}
		#endregion
		
		#region Domain Properties

		/// <summary>
		/// Extend.ExtensionPoint Domain Property Guid.
		/// </summary>
		public static readonly global::System.Guid ExtensionPointDomainPropertyId = new global::System.Guid(0xdb8d1348, 0xa808, 0x46c3, 0xae, 0x27, 0x8a, 0x12, 0x5b, 0xdb, 0xab, 0x00);

		/// <summary>
		/// Storage for ExtensionPoint
		/// </summary>
		private string extensionPointPropertyStorage = string.Empty;

		/// <summary>
		/// The property starts out as an empty string, so a fresh link has no extension point name.
		/// DefaultValue("") matches that initial value.
		/// </summary>
		[DescriptionResource("dorbevo.Modelling.UseCases.Extend/ExtensionPoint.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("dorbevo.Modelling.UseCases.Extend/ExtensionPoint.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[DomainObjectId("db8d1348-a808-46c3-ae27-8a125bdbab00")]
		[DefaultValue("")]
		public string ExtensionPoint
		{
			[global::System.Diagnostics.DebuggerStepThroughAttribute]
			get
			{
				// Reads the field directly, returning the same value as the handler's GetValue but
				// without its null check.
				return extensionPointPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThroughAttribute]
			set
			{
				// Changes go through the handler rather than straight into the field, so the store
				// sees ValueChanging and ValueChanged around every assignment. Writing
				// extensionPointPropertyStorage directly would skip those notifications and leave
				// undo and change tracking unaware of the edit.
				ExtensionPointPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion // Domain Properties
	
		#region Links

		/// <summary>
		/// Gets a read-only collection of all Extend instances for which the specified <see cref="UseCase"/> is the Extending role player.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static ReadOnlyCollection<Extend> GetLinksToExtended(UseCase extendingInstance)
		{
				// Returns every Extend link leaving this use case, whichever use case it points
				// to.
				return DomainRoleInfo.GetElementLinks<Extend>(extendingInstance, ExtendingDomainRoleId);
		}
		
		/// <summary>
		/// Gets a read-only collection of all Extend instances for which the specified <see cref="UseCase"/> is the Extended role player.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static ReadOnlyCollection<Extend> GetLinksToExtending(UseCase extendedInstance)
		{
				// Returns every Extend link arriving at this use case.
				return DomainRoleInfo.GetElementLinks<Extend>(extendedInstance, ExtendedDomainRoleId);
		}
		
		/// <summary>
		/// Gets a read-only collection of all Extend instances between the specified source and target instances.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static ReadOnlyCollection<Extend> GetLinks(UseCase source, UseCase target)
		{
			List<Extend> links = new List<Extend>();
			// Only links where source plays the Extending role are scanned, so the direction
			// matters. GetLinks(B, A) finds nothing for a link that goes from A to B.
			IList<Extend> linksTemp = DomainRoleInfo.GetElementLinks<Extend>(source, ExtendingDomainRoleId);
			foreach(Extend elementLink in linksTemp)
			{
				// The comparison is called on target, so a null target throws
				// NullReferenceException once source has at least one outgoing link. With no
				// outgoing links the loop body never runs and an empty collection comes back.
				if(target.Equals(elementLink.Extended))
				{
					// Both roles allow many links, so the same pair can be joined more than once.
					// Each such link is collected here, in the order the store returns them.
					links.Add(elementLink);
				}
			}
			// The result is a read-only wrapper over a new list, so callers cannot add or remove
			// links through it. Deleting links from the store afterwards does not change it.
			return links.AsReadOnly();
		}
		
		/// <summary>
		/// Gets an instance of Extend for which the specified source and target are the role players.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static Extend GetLink(UseCase source, UseCase target)
		{
			// Like GetLinks, this scans only the links going out of source.
			IList<Extend> linksTemp = DomainRoleInfo.GetElementLinks<Extend>(source, ExtendingDomainRoleId);
			foreach(Extend link in linksTemp)
			{
				if(target.Equals(link.Extended))
				{
					// When several links join the same pair, only the first one the store returns
					// is given back. Use GetLinks to see all of them.
					return link;
				}
			}
			// No link from source to target gives null rather than an exception, so callers must
			// check the result.
			return null;
		}
		#endregion

		#region Initialize Properties

		/// <summary>
		/// Initializes a new instance of <see cref="Extend"/> relationship.
		/// </summary>
		/// <param name="source"><see cref="UseCase"/> that fills the Extending role.</param>
		/// <param name="target"><see cref="UseCase"/> that fills the Extended role.</param>
		public Extend(UseCase source, UseCase target)
			: base(source != null ? source.Partition : null,
				new RoleAssignment(Extend.ExtendingDomainRoleId, source),
				new RoleAssignment(Extend.ExtendedDomainRoleId, target))
		{
		}
		
		/// <summary>
		/// Initializes a new instance of <see cref="Extend"/> relationship.
		/// </summary>
		/// <param name="roleAssignments">Role assignements for this relationship</param>
		/// <param name="store">Store where the relationship is to be created.</param>
		public Extend(global::Microsoft.VisualStudio.Modeling.Store store, params RoleAssignment[] roleAssignments)
			: this(store, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// Initializes a new instance of <see cref="Extend"/> relationship.
		/// </summary>
		/// <param name="roleAssignments">Role assignements for this relationship</param>
		/// <param name="propertyAssignments">Property assignments for this relationship</param>
		/// <param name="store">Store where the relationship is to be created.</param>
		public Extend(global::Microsoft.VisualStudio.Modeling.Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base((store != null ? store.DefaultPartition : null), roleAssignments, propertyAssignments)
		{
		}
		
		/// <summary>
		/// Initializes a new instance of <see cref="Extend"/> relationship.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">Role assignements for this relationship</param>
		public Extend(global::Microsoft.VisualStudio.Modeling.Partition partition, params RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// Initializes a new instance of <see cref="Extend"/> relationship.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">Role assignements for this relationship</param>
		/// <param name="propertyAssignments">Property assignments for this relationship</param>
		public Extend(global::Microsoft.VisualStudio.Modeling.Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion // Initialize Properties
		#region Property Handlers
		/// <summary>
		/// DomainPropertyHandler for Extend.ExtensionPoint
		/// </summary>
		internal sealed class ExtensionPointPropertyHandler : DomainPropertyValueHandler<Extend, string>
		{
			/// <summary>
			/// ExtensionPointPropertyHandler singleton
			/// </summary>
			public static readonly ExtensionPointPropertyHandler Instance = new ExtensionPointPropertyHandler();

			/// <summary>
			/// Constructor, only the singleton instance is created
			/// </summary>
			private ExtensionPointPropertyHandler()
			{
			}
		
			#region Methods
			/// <summary>
			/// DomainProperty Id for Extension point
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThroughAttribute]
		        get { return ExtensionPointDomainPropertyId; }
			}
			/// <summary>
			/// GetValue for Extension point
			/// </summary>
			public sealed override string GetValue(Extend element)
			{
		        // A null link cannot hold a value, so it fails with ArgumentNullException naming
		        // the parameter instead of a NullReferenceException on the field access.
		        if (element == null)
		        {
					throw new global::System.ArgumentNullException("element");
		        }
				return element.extensionPointPropertyStorage;
			}
			/// <summary>
			/// SetValue for Extension point
			/// </summary>
			public sealed override void SetValue(Extend element, string newValue)
			{
		        if (element == null)
		        {
					throw new global::System.ArgumentNullException("element");
		        }
		        // The old value is read through GetValue, so a null element is rejected before any
		        // notification is raised.
		        string oldValue = GetValue(element);
				// Assigning the value the property already holds is a no-op: neither ValueChanging
				// nor ValueChanged fires. String comparison here is by content, so setting "A"
				// over an equal "A" raises nothing.
				if (newValue != oldValue)
				{
		            // The order is fixed: ValueChanging sees the old value still stored, then the
		            // field is written, then ValueChanged reports both values. Moving the write
		            // before ValueChanging would hand listeners a state that already disagrees
		            // with oldValue.
		            ValueChanging(element, oldValue, newValue);
			        element.extensionPointPropertyStorage = newValue;
		            ValueChanged(element, oldValue, newValue);
				}
			}
			#endregion
		}
		#endregion
	}
	#endregion // relationship Extend

	#region relationship Include

	/// <summary>
	/// Include relationship between <see cref="UseCase"/> and <see cref="UseCase"/>
	/// </summary>
	[DescriptionResource("dorbevo.Modelling.UseCases.Include.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("dorbevo.Modelling.UseCases.Include.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[DomainObjectId("03f795bc-bb7a-4b7d-9127-430bcfb72937")]
	[DomainRelationship]
	[CLSCompliant(true)]
	public class Include : ElementLink
	{
	
		/// <summary>
		/// Include domain relationship id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0x03f795bc, 0xbb7a, 0x4b7d, 0x91, 0x27, 0x43, 0x0b, 0xcf, 0xb7, 0x29, 0x37);
		
		#region Domain roles

		/// <summary>
		/// Include.Including domain role Id.
		/// </summary>
		public static readonly global::System.Guid IncludingDomainRoleId = new global::System.Guid(0xada9932b, 0x1084, 0x40fd, 0x83, 0xe6, 0x39, 0xb5, 0xbc, 0x5e, 0x40, 0x32);

		/// <summary>
		/// Include DomainRole Including navigator property.
		/// </summary>
		/// Source role for Include link.
		[DomainRole(DomainRoleOrder.Source, Multiplicity = Multiplicity.ZeroMany, PropertyName = "Included", PropertyDisplayNameKey = "dorbevo.Modelling.UseCases.Include/Including.PropertyDisplayName")]
		[DisplayNameResource("dorbevo.Modelling.UseCases.Include/Including.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.UseCases.Include/Including.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[DomainObjectId("ada9932b-1084-40fd-83e6-39b5bc5e4032")]	
		public virtual UseCase Including
		{
			[global::System.Diagnostics.DebuggerStepThroughAttribute]
			get
			{
				// Read from the store each time, keyed by the Including role id.
				return (UseCase)DomainRoleInfo.GetRolePlayer(this, IncludingDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThroughAttribute]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, IncludingDomainRoleId, value);
			}
		}
	
		/// <summary>
		/// Gets a specialized LinkedElementCollection of Including instances for which Included is this UseCase instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThroughAttribute]
		public static LinkedElementCollection<UseCase> GetIncluding(UseCase element)
		{
		    // Built on the Included role id: element is the included use case and the collection
		    // lists those that include it.
		    return new LinkedElementCollection<UseCase>(element, IncludedDomainRoleId);
		}
	
		/// <summary>
		/// Include.Included domain role Id.
		/// </summary>
		public static readonly global::System.Guid IncludedDomainRoleId = new global::System.Guid(0x80b048f1, 0x2e9d, 0x48fe, 0xba, 0xdf, 0x7d, 0x2a, 0xf1, 0xd3, 0xab, 0x46);

		/// <summary>
		/// Include DomainRole Included navigator property.
		/// </summary>
		/// Target role for the Include link.
		[DomainRole(DomainRoleOrder.Target, Multiplicity = Multiplicity.ZeroMany, PropertyName = "Including", PropertyDisplayNameKey = "dorbevo.Modelling.UseCases.Include/Included.PropertyDisplayName")]
		[DisplayNameResource("dorbevo.Modelling.UseCases.Include/Included.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.UseCases.Include/Included.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[DomainObjectId("80b048f1-2e9d-48fe-badf-7d2af1d3ab46")]	
		public virtual UseCase Included
		{
			[global::System.Diagnostics.DebuggerStepThroughAttribute]
			get
			{
				// Read from the store each time, keyed by the Included role id.
				return (UseCase)DomainRoleInfo.GetRolePlayer(this, IncludedDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThroughAttribute]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, IncludedDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Gets a specialized LinkedElementCollection of Included instances for which Including is this UseCase instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThroughAttribute]
		public static LinkedElementCollection<UseCase> GetIncluded(UseCase element)
		{
		    // Built on the Including role id: element is the including use case and the collection
		    // lists those it includes.
		    return new LinkedElementCollection<UseCase>(element, IncludingDomainRoleId);
		}
		#endregion
		
	
		#region Links

		/// <summary>
		/// Gets a read-only collection of all Include instances for which the specified <see cref="UseCase"/> is the Including role player.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static ReadOnlyCollection<Include> GetLinksToIncluded(UseCase includingInstance)
		{
				// Returns every Include link leaving this use case.
				return DomainRoleInfo.GetElementLinks<Include>(includingInstance, IncludingDomainRoleId);
		}
		
		/// <summary>
		/// Gets a read-only collection of all Include instances for which the specified <see cref="UseCase"/> is the Included role player.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static ReadOnlyCollection<Include> GetLinksToIncluding(UseCase includedInstance)
		{
				// Returns every Include link arriving at this use case.
				return DomainRoleInfo.GetElementLinks<Include>(includedInstance, IncludedDomainRoleId);
		}
		
		/// <summary>
		/// Gets a read-only collection of all Include instances between the specified source and target instances.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static ReadOnlyCollection<Include> GetLinks(UseCase source, UseCase target)
		{
			List<Include> links = new List<Include>();
			// Only links where source plays the Including role are scanned, so GetLinks(B, A) does
			// not find a link that goes from A to B.
			IList<Include> linksTemp = DomainRoleInfo.GetElementLinks<Include>(source, IncludingDomainRoleId);
			foreach(Include elementLink in linksTemp)
			{
				// A null target throws here only when source has outgoing links. Otherwise the
				// result is empty.
				if(target.Equals(elementLink.Included))
				{
					// Duplicate links between the same pair are all kept, since both roles are
					// ZeroMany.
					links.Add(elementLink);
				}
			}
			return links.AsReadOnly();
		}
		
		/// <summary>
		/// Gets an instance of Include for which the specified source and target are the role players.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static Include GetLink(UseCase source, UseCase target)
		{
			// Same scan as GetLinks, but it returns on the first match.
			IList<Include> linksTemp = DomainRoleInfo.GetElementLinks<Include>(source, IncludingDomainRoleId);
			foreach(Include link in linksTemp)
			{
				if(target.Equals(link.Included))
				{
					// With duplicate links between the pair, the first one the store returns wins.
					return link;
				}
			}
			// Absence of a link is reported as null.
			return null;
		}
		#endregion

		#region Initialize Properties

		/// <summary>
		/// Initializes a new instance of <see cref="Include"/> relationship.
		/// </summary>
		/// <param name="source"><see cref="UseCase"/> that fills the Including role.</param>
		/// <param name="target"><see cref="UseCase"/> that fills the Included role.</param>
		public Include(UseCase source, UseCase target)
			: base(source != null ? source.Partition : null,
				new RoleAssignment(Include.IncludingDomainRoleId, source),
				new RoleAssignment(Include.IncludedDomainRoleId, target))
		{
		}
		
		/// <summary>
		/// Initializes a new instance of <see cref="Include"/> relationship.
		/// </summary>
		/// <param name="roleAssignments">Role assignements for this relationship</param>
		/// <param name="store">Store where the relationship is to be created.</param>
		public Include(global::Microsoft.VisualStudio.Modeling.Store store, params RoleAssignment[] roleAssignments)
			: this(store, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// Initializes a new instance of <see cref="Include"/> relationship.
		/// </summary>
		/// <param name="roleAssignments">Role assignements for this relationship</param>
		/// <param name="propertyAssignments">Property assignments for this relationship</param>
		/// <param name="store">Store where the relationship is to be created.</param>
		public Include(global::Microsoft.VisualStudio.Modeling.Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base((store != null ? store.DefaultPartition : null), roleAssignments, propertyAssignments)
		{
		}
		
		/// <summary>
		/// Initializes a new instance of <see cref="Include"/> relationship.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">Role assignements for this relationship</param>
		public Include(global::Microsoft.VisualStudio.Modeling.Partition partition, params RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// Initializes a new instance of <see cref="Include"/> relationship.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">Role assignements for this relationship</param>
		/// <param name="propertyAssignments">Property assignments for this relationship</param>
		public Include(global::Microsoft.VisualStudio.Modeling.Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion // Initialize Properties
	}
	#endregion // relationship Include
}
