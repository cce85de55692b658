using System;
using System.ComponentModel;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;

namespace dratenix.Dsl
{
	#region PersistentObjectBaseHasMethods domain class

	/// <summary>
	/// Embedding relationship: the PersistentObjectBase owns its methods. Because the Method role
	/// propagates delete, deleting the owner or this link also deletes the method, so a method
	/// never outlives its object.
	/// </summary>
	[CLSCompliant(true)]
 	[DisplayNameResource("dratenix.Dsl.PersistentObjectBaseHasMethods.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
 	[DescriptionResource("dratenix.Dsl.PersistentObjectBaseHasMethods.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[DomainRelationship(IsEmbedding=true)]
 	[DomainObjectId("738f26f3-7a53-47f1-9756-e53c458e4fa5")]
	public class PersistentObjectBaseHasMethods : ElementLink
	{
		#region Constructors
		/// <summary>
		/// Relationship constructor
		/// </summary>
		/// <param name="source">Source <see cref="PersistentObjectBase"/> instance filling the PersistentObjectBase role in the relationship.</param>
		/// <param name="target">Target <see cref="Method"/> instance filling the Method role in the relationship.</param>
		public PersistentObjectBaseHasMethods(global::dratenix.Dsl.PersistentObjectBase source, global::dratenix.Dsl.Method target) : base((source != null) ? source.Partition : null, new RoleAssignment[]{new RoleAssignment(PersistentObjectBaseDomainRoleId, source), new RoleAssignment(MethodDomainRoleId, target)}, null)
		{
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="store">Store where new link is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments.</param>
		public PersistentObjectBaseHasMethods(Store store, params RoleAssignment[] roleAssignments) : base((store != null) ? store.DefaultPartition : null, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="store">Store where new link is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments.</param>
		/// <param name="propertyAssignments">List of properties assignments to set on the new link.</param>
		public PersistentObjectBaseHasMethods(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments) : base((store != null) ? store.DefaultPartition : null, roleAssignments, propertyAssignments)
		{
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="partition">Partition where new link is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments.</param>
		public PersistentObjectBaseHasMethods(Partition partition, params RoleAssignment[] roleAssignments) : base(partition, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="partition">Partition where new link is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments.</param>
		/// <param name="propertyAssignments">List of properties assignments to set on the new link.</param>
		public PersistentObjectBaseHasMethods(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments) : base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion
		#region Domain Properties
		#endregion
		#region Domain Roles
		/// <summary>
		/// Storage for role PersistentObjectBase
		/// </summary>
		[DomainRole(DomainRoleOrder.Source, PropertyName = "Methods", PropertyDisplayNameKey = "dratenix.Dsl.PersistentObjectBaseHasMethods/PersistentObjectBase.PropertyDisplayName", Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[DisplayNameResource("dratenix.Dsl.PersistentObjectBaseHasMethods/PersistentObjectBase.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DomainObjectId("92d536ab-644f-4e1a-b921-ffca0143b4cb")]
		[DescriptionResource("dratenix.Dsl.PersistentObjectBaseHasMethods/PersistentObjectBase.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		public virtual global::dratenix.Dsl.PersistentObjectBase PersistentObjectBase
		{
			[DebuggerStepThrough]
			get
			{
				// Reads the role player through the store rather than a field, so the value always
				// reflects the link's current state inside or outside a transaction; the cast
				// assumes the role player is a PersistentObjectBase, as the role declares.
				return (global::dratenix.Dsl.PersistentObjectBase)DomainRoleInfo.GetRolePlayer(this, PersistentObjectBaseDomainRoleId);
			}
			[DebuggerStepThrough]
			set
			{
				// Changing the role player goes through the store, so it must run inside a store
				// transaction and raises the usual change events; it repoints this link rather
				// than creating a new one.
				DomainRoleInfo.SetRolePlayer(this, PersistentObjectBaseDomainRoleId, (ModelElement)value);
			}
		}
		
		[DebuggerStepThrough]
		public static global::dratenix.Dsl.PersistentObjectBase GetPersistentObjectBase(global::dratenix.Dsl.Method element)
		{
			// Returns null when the method has no owning link yet, or when the linked element is
			// not a PersistentObjectBase, because "as" is used instead of a cast.
			return DomainRoleInfo.GetLinkedElement(element, MethodDomainRoleId) as global::dratenix.Dsl.PersistentObjectBase;
		}
		
		[DebuggerStepThrough]
		public static void SetPersistentObjectBase(global::dratenix.Dsl.Method element, global::dratenix.Dsl.PersistentObjectBase newPersistentObjectBase)
		{
			// Replaces the method's single owner. The Method role has multiplicity One, so a
			// method never keeps two owners; passing null removes the ownership link.
			DomainRoleInfo.SetLinkedElement(element, MethodDomainRoleId, newPersistentObjectBase);
		}
		
		/// <summary>
		/// Storage for role Method
		/// </summary>
		[DomainRole(DomainRoleOrder.Target, PropertyName = "PersistentObjectBase", PropertyDisplayNameKey = "dratenix.Dsl.PersistentObjectBaseHasMethods/Method.PropertyDisplayName", PropagatesDelete = true, Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.One)]
		[DisplayNameResource("dratenix.Dsl.PersistentObjectBaseHasMethods/Method.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DomainObjectId("b6579105-d114-42db-9bdf-2037b1e2d127")]
		[DescriptionResource("dratenix.Dsl.PersistentObjectBaseHasMethods/Method.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		public virtual global::dratenix.Dsl.Method Method
		{
			[DebuggerStepThrough]
			get
			{
				return (global::dratenix.Dsl.Method)DomainRoleInfo.GetRolePlayer(this, MethodDomainRoleId);
			}
			[DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, MethodDomainRoleId, (ModelElement)value);
			}
		}
		
		[DebuggerStepThrough]
		public static LinkedElementCollection<global::dratenix.Dsl.Method> GetMethods(global::dratenix.Dsl.PersistentObjectBase element)
		{
			// The collection is a live view over the store, not a copy, so adding or removing
			// through it creates or deletes PersistentObjectBaseHasMethods links and needs a
			// transaction.
			return new LinkedElementCollection<global::dratenix.Dsl.Method>(element, PersistentObjectBaseDomainRoleId);
		}
		
		/// <summary>
		/// Gets <see cref="PersistentObjectBaseHasMethods">instances</see> of PersistentObjectBaseHasMethods for the specified <paramref name="persistentObjectBaseInstance">PersistentObjectBase instance</paramref> through relationships in which it plays the <see cref="PersistentObjectBase">PersistentObjectBase role</see>.
		/// </summary>
		/// <param name="persistentObjectBaseInstance">PersistentObjectBase instance participating in relationships.</param>
		/// <returns>Read-only list of PersistentObjectBaseHasMethods instances for the specified <paramref name="persistentObjectBaseInstance">PersistentObjectBase instance</paramref>.</returns>
		[DebuggerStepThrough]
		public static System.Collections.ObjectModel.ReadOnlyCollection<global::dratenix.Dsl.PersistentObjectBaseHasMethods> GetLinksToMethods(global::dratenix.Dsl.PersistentObjectBase persistentObjectBaseInstance)
		{
			// An object with no methods yields an empty list, not null.
			return DomainRoleInfo.GetElementLinks<global::dratenix.Dsl.PersistentObjectBaseHasMethods>(persistentObjectBaseInstance, PersistentObjectBaseDomainRoleId);
		}
		
		/// <summary>
		/// Gets <see cref="PersistentObjectBaseHasMethods">instance</see>  of PersistentObjectBaseHasMethods for the specified <paramref name="methodInstance">Method instance</paramref> through relationships in which it plays the <see cref="Method">Method role</see>.
		/// </summary>
		/// <param name="methodInstance">Method instance participating in relationship.</param>
		/// <returns>PersistentObjectBaseHasMethods instance or null, if no PersistentObjectBaseHasMethods instance exists with the participation specified.</returns>
		[DebuggerStepThrough]
		public static global::dratenix.Dsl.PersistentObjectBaseHasMethods GetLinkToPersistentObjectBase(global::dratenix.Dsl.Method methodInstance)
		{
			// The Method role has multiplicity One, so at most one link is expected; only the
			// first is returned and any others are ignored.
			System.Collections.Generic.IList<global::dratenix.Dsl.PersistentObjectBaseHasMethods> links = DomainRoleInfo.GetElementLinks<global::dratenix.Dsl.PersistentObjectBaseHasMethods>(methodInstance, MethodDomainRoleId);
			// An unowned method, such as one that is being created or removed, gives null rather
			// than an exception.
			return (links.Count == 0) ? null : links[0];
		}
		
		/// <summary>
		/// Gets a read-only list of <see cref="PersistentObjectBaseHasMethods">links</see> to PersistentObjectBaseHasMethods instances for the specified elements, through a relationship in which the elements play the elements <see cref="PersistentObjectBase">PersistentObjectBase role</see> and <see cref="Method">Method role</see>.
		/// </summary>
		/// <param name="source">Source instance.</param>
		/// <param name="target">Target instance.</param>
		/// <returns>Read-only list of <see cref="PersistentObjectBaseHasMethods">links</see> that associate the specified instances. Can be an empty list.</returns>
		[DebuggerStepThrough]
		public static System.Collections.ObjectModel.ReadOnlyCollection<global::dratenix.Dsl.PersistentObjectBaseHasMethods> GetLinks(global::dratenix.Dsl.PersistentObjectBase source, global::dratenix.Dsl.Method target)
		{
			// Only the source's own links are walked, so the cost grows with the number of methods
			// on the source, not with the size of the store.
			System.Collections.Generic.List<global::dratenix.Dsl.PersistentObjectBaseHasMethods> retVal = new System.Collections.Generic.List<global::dratenix.Dsl.PersistentObjectBaseHasMethods>();
			System.Collections.Generic.IList<global::dratenix.Dsl.PersistentObjectBaseHasMethods> links = DomainRoleInfo.GetElementLinks<global::dratenix.Dsl.PersistentObjectBaseHasMethods>(source, PersistentObjectBaseDomainRoleId);
			foreach (global::dratenix.Dsl.PersistentObjectBaseHasMethods link in links)
			{
				// Calls Equals on target, so a null target throws NullReferenceException as soon
				// as the source has any link; a null source fails earlier, in GetElementLinks.
				if (target.Equals(link.Method))
				{
					retVal.Add(link);
				}
			}
			// Returns an empty list when nothing matches. Embedding links do not allow duplicates
			// here, so the list has at most one entry in practice.
			return retVal.AsReadOnly();
		}
		
		/// <summary>
		/// Gets a <see cref="PersistentObjectBaseHasMethods">link</see> to a PersistentObjectBaseHasMethods instance for the specified elements, through a relationship in which the elements play the elements <see cref="PersistentObjectBase">PersistentObjectBase role</see> and <see cref="Method">Method role</see>.
		/// </summary>
		/// <param name="source">Source instance.</param>
		/// <param name="target">Target instance.</param>
		/// <returns>PersistentObjectBaseHasMethods instance that associate the specified instances. Returns null if there is no eligible instance.</returns>
		[DebuggerStepThrough]
		public static global::dratenix.Dsl.PersistentObjectBaseHasMethods GetLink(global::dratenix.Dsl.PersistentObjectBase source, global::dratenix.Dsl.Method target)
		{
			// Same scan as GetLinks but stops at the first match, and returns null when the source
			// owns no such method.
			System.Collections.Generic.IList<global::dratenix.Dsl.PersistentObjectBaseHasMethods> links = DomainRoleInfo.GetElementLinks<global::dratenix.Dsl.PersistentObjectBaseHasMethods>(source, PersistentObjectBaseDomainRoleId);
			foreach (global::dratenix.Dsl.PersistentObjectBaseHasMethods link in links)
			{
				// As in GetLinks, a null target throws here rather than returning null.
				if (target.Equals(link.Method))
				{
					return link;
				}
			}
			return null;
		}
		#endregion
		
		#region class properties
		/// <summary>
		/// DomainClassId for this class
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0x738f26f3, 0x7a53, 0x47f1, 0x97, 0x56, 0xe5, 0x3c, 0x45, 0x8e, 0x4f, 0xa5);
		
		/// <summary>
		/// DomainRoleId for PersistentObjectBase role
		/// </summary>
		public static readonly System.Guid PersistentObjectBaseDomainRoleId = new System.Guid(0x92d536ab, 0x644f, 0x4e1a, 0xb9, 0x21, 0xff, 0xca, 0x01, 0x43, 0xb4, 0xcb);
		
		/// <summary>
		/// DomainRoleId for Method role
		/// </summary>
		public static readonly System.Guid MethodDomainRoleId = new System.Guid(0xb6579105, 0xd114, 0x42db, 0x9b, 0xdf, 0x20, 0x37, 0xb1, 0xe2, 0xd1, 0x27);
		#endregion
	}
	#endregion // PersistentObjectBaseHasMethods domain class
	#region Containment domain class
	
	/// <summary>
	/// Reference relationship between objects. AllowsDuplicates lets the same source and target be
	/// joined by more than one Containment link, so lookups by pair can return several links. It is
	/// not embedding, so deleting either end removes the link but not the other object.
	/// </summary>
	[DomainObjectId("038c95c4-c80a-486a-af11-eec816928fe5")]
	[CLSCompliant(true)]
	[DomainRelationship(AllowsDuplicates=true)]
	[DisplayNameResource("dratenix.Dsl.Containment.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dratenix.Dsl.Containment.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	public class Containment : PersistentRelation
	{
		#region Constructors
		/// <summary>
		/// Relationship constructor
		/// </summary>
		/// <param name="source">Source <see cref="PersistentObjectBase"/> instance filling the Source role in the relationship.</param>
		/// <param name="target">Target <see cref="PersistentObject"/> instance filling the Target role in the relationship.</param>
		public Containment(global::dratenix.Dsl.PersistentObjectBase source, global::dratenix.Dsl.PersistentObject target) : base((source != null) ? source.Partition : null, new RoleAssignment[]{new RoleAssignment(SourceDomainRoleId, source), new RoleAssignment(TargetDomainRoleId, target)}, null)
		{
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="store">Store where new link is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments.</param>
		public Containment(Store store, params RoleAssignment[] roleAssignments) : base((store != null) ? store.DefaultPartition : null, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="store">Store where new link is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments.</param>
		/// <param name="propertyAssignments">List of properties assignments to set on the new link.</param>
		public Containment(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments) : base((store != null) ? store.DefaultPartition : null, roleAssignments, propertyAssignments)
		{
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="partition">Partition where new link is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments.</param>
		public Containment(Partition partition, params RoleAssignment[] roleAssignments) : base(partition, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="partition">Partition where new link is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments.</param>
		/// <param name="propertyAssignments">List of properties assignments to set on the new link.</param>
		public Containment(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments) : base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion
		#region Domain Properties
		#endregion
		#region Domain Roles
		/// <summary>
		/// Storage for role Source
		/// </summary>
		[DomainRole(DomainRoleOrder.Source, PropertyName = "ContainedTargets", PropertyDisplayNameKey = "dratenix.Dsl.Containment/Source.PropertyDisplayName", Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[DomainObjectId("77c4166c-2fd3-426c-a5d4-5c4c1e754d34")]
		[DisplayNameResource("dratenix.Dsl.Containment/Source.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dratenix.Dsl.Containment/Source.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		public override global::dratenix.Dsl.PersistentObjectBase Source
		{
			[DebuggerStepThrough]
			get
			{
				// The override narrows nothing at runtime: the value is cast to
				// PersistentObjectBase, the type the base property declares.
				return (global::dratenix.Dsl.PersistentObjectBase)DomainRoleInfo.GetRolePlayer(this, SourceDomainRoleId);
			}
			[DebuggerStepThrough]
			set
			{
				// Reassigning the source moves this link to a different container; the change
				// needs a store transaction.
				DomainRoleInfo.SetRolePlayer(this, SourceDomainRoleId, (ModelElement)value);
			}
		}
		
		[DebuggerStepThrough]
		public static LinkedElementCollection<global::dratenix.Dsl.PersistentObjectBase> GetContainedSources(global::dratenix.Dsl.PersistentObject element)
		{
			// Lists every container of the given object. Because duplicates are allowed, the same
			// source can appear more than once.
			return new LinkedElementCollection<global::dratenix.Dsl.PersistentObjectBase>(element, TargetDomainRoleId);
		}
		
		/// <summary>
		/// Storage for role Target
		/// </summary>
		[DomainRole(DomainRoleOrder.Target, RolePlayer = typeof(global::dratenix.Dsl.PersistentObject), PropertyName = "ContainedSources", PropertyDisplayNameKey = "dratenix.Dsl.Containment/Target.PropertyDisplayName", Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[DisplayNameResource("dratenix.Dsl.Containment/Target.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DomainObjectId("7f467e0d-79f9-43cd-be31-a7d99e54490f")]
		[DescriptionResource("dratenix.Dsl.Containment/Target.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		public override global::dratenix.Dsl.PersistentObjectBase Target
		{
			[DebuggerStepThrough]
			get
			{
				// The Target role player is declared as PersistentObject, but the property keeps
				// the base type PersistentObjectBase required by the override; callers that need
				// PersistentObject must cast.
				return (global::dratenix.Dsl.PersistentObjectBase)DomainRoleInfo.GetRolePlayer(this, TargetDomainRoleId);
			}
			[DebuggerStepThrough]
			set
			{
				// The store checks the value against the declared PersistentObject role player, so
				// assigning a plain PersistentObjectBase that is not a PersistentObject is
				// rejected there, not here.
				DomainRoleInfo.SetRolePlayer(this, TargetDomainRoleId, (ModelElement)value);
			}
		}
		
		[DebuggerStepThrough]
		public static LinkedElementCollection<global::dratenix.Dsl.PersistentObject> GetContainedTargets(global::dratenix.Dsl.PersistentObjectBase element)
		{
			// Live view of the objects contained by the element; adding through it creates
			// Containment links in the store.
			return new LinkedElementCollection<global::dratenix.Dsl.PersistentObject>(element, SourceDomainRoleId);
		}
		
		/// <summary>
		/// Gets the Containment links in which the specified instance plays the Source role.
		/// </summary>
		/// <param name="sourceInstance">PersistentObjectBase instance participating in relationships.</param>
		/// <returns>Read-only list of Containment instances.</returns>
		[DebuggerStepThrough]
		public static System.Collections.ObjectModel.ReadOnlyCollection<global::dratenix.Dsl.Containment> GetLinksToContainedTargets(global::dratenix.Dsl.PersistentObjectBase sourceInstance)
		{
			// Includes duplicate links to the same target, one entry per link.
			return DomainRoleInfo.GetElementLinks<global::dratenix.Dsl.Containment>(sourceInstance, SourceDomainRoleId);
		}
		
		/// <summary>
		/// Gets the Containment links in which the specified instance plays the Target role.
		/// </summary>
		/// <param name="targetInstance">PersistentObject instance participating in relationships.</param>
		/// <returns>Read-only list of Containment instances.</returns>
		[DebuggerStepThrough]
		public static System.Collections.ObjectModel.ReadOnlyCollection<global::dratenix.Dsl.Containment> GetLinksToContainedSources(global::dratenix.Dsl.PersistentObject targetInstance)
		{
			// Includes one entry per link, so a target contained twice by the same source appears
			// twice.
			return DomainRoleInfo.GetElementLinks<global::dratenix.Dsl.Containment>(targetInstance, TargetDomainRoleId);
		}
		
		/// <summary>
		/// Gets the Containment links that associate the specified source and target instances.
		/// </summary>
		/// <param name="source">Source instance.</param>
		/// <param name="target">Target instance.</param>
		/// <returns>Read-only list of Containment links. Can be an empty list.</returns>
		[DebuggerStepThrough]
		public static System.Collections.ObjectModel.ReadOnlyCollection<global::dratenix.Dsl.Containment> GetLinks(global::dratenix.Dsl.PersistentObjectBase source, global::dratenix.Dsl.PersistentObject target)
		{
			// Unlike the method relationship, this pair lookup can genuinely return several links,
			// because duplicates are allowed.
			System.Collections.Generic.List<global::dratenix.Dsl.Containment> retVal = new System.Collections.Generic.List<global::dratenix.Dsl.Containment>();
			System.Collections.Generic.IList<global::dratenix.Dsl.Containment> links = DomainRoleInfo.GetElementLinks<global::dratenix.Dsl.Containment>(source, SourceDomainRoleId);
			foreach (global::dratenix.Dsl.Containment link in links)
			{
				// A null target throws NullReferenceException once the source has any containment
				// link.
				if (target.Equals(link.Target))
				{
					retVal.Add(link);
				}
			}
			// Empty when the pair is not linked; never null.
			return retVal.AsReadOnly();
		}
		#endregion
 		#region class properties
		/// <summary>
		/// DomainClassId for this class
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0x038c95c4, 0xc80a, 0x486a, 0xaf, 0x11, 0xee, 0xc8, 0x16, 0x92, 0x8f, 0xe5);
		
		/// <summary>
		/// DomainRoleId for Source role
		/// </summary>
		public static readonly System.Guid SourceDomainRoleId = new System.Guid(0x77c4166c, 0x2fd3, 0x426c, 0xa5, 0xd4, 0x5c, 0x4c, 0x1e, 0x75, 0x4d, 0x34);
		
		/// <summary>
		/// DomainRoleId for Target role
		/// </summary>
		public static readonly System.Guid TargetDomainRoleId = new System.Guid(0x7f467e0d, 0x79f9, 0x43cd, 0xbe, 0x31, 0xa7, 0xd9, 0x9e, 0x54, 0x49, 0x0f);
		#endregion
	}
	#endregion // Containment domain class
	#region NamedElement domain class
	
	/// <summary>
	/// A named element is a model element with a name and a description.
	/// </summary>
	[DomainObjectId("e2efd828-9143-4aa1-950e-e358939e2b9b")]
	[DisplayNameResource("dratenix.Dsl.NamedElement.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dratenix.Dsl.NamedElement.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	[DebuggerDisplay("{GetType().Name,nq} (Name = {namePropertyStorage})")]
	public abstract class NamedElement : ModelElement
	{
		#region Constructor
		/// <summary>
		/// Initializes a new instance of its domain class.
		/// </summary>
		/// <param name="partition">Partition where the instance should be created</param>
		/// <param name="propertyAssignments">Optional property assignments. Can be null.</param>
		protected NamedElement(Partition partition, PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Domain Properties
		
		/// <summary>
		/// Internal variable for property Name
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private string namePropertyStorage = String.Empty;
		
		/// <summary>
		/// Gets or sets the value of property Name
		/// </summary>
		[DisplayNameResource("dratenix.Dsl.NamedElement/Name.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dratenix.Dsl.NamedElement/Name.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue("")]
		[ElementName]
		[DomainObjectId("0e4f43af-16e1-49d6-95e0-f06f5f8442e7")]
		public System.String Name
		{
			[DebuggerStepThrough]
			get
			{
				// Reads the field directly; the default is the empty string, never null, until a
				// setter stores null.
				return namePropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				// All writes go through the handler so that change events, undo and transaction
				// checks run; assigning the field directly would skip them.
				NamedElement.NamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// Internal variable for property Description
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private string descriptionPropertyStorage = String.Empty;
		
		/// <summary>
		/// Gets or sets the value of property Description
		/// </summary>
		[DisplayNameResource("dratenix.Dsl.NamedElement/Description.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dratenix.Dsl.NamedElement/Description.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[DomainObjectId("73113687-b486-4dbc-a500-692df9891bb9")]
		public System.String Description
		{
			[DebuggerStepThrough]
			get
			{
				// The default is the empty string; unlike Name there is no DefaultValue attribute,
				// so property grids treat any value as non-default.
				return descriptionPropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				// Routed through the handler for the same reasons as Name.
				NamedElement.DescriptionPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion
		#region Domain Roles
		#endregion
		#region Property handlers
		/// <summary>
		/// Handler for element property Name storage and events
		/// </summary>
		internal sealed class NamePropertyHandler : DomainPropertyValueHandler<global::dratenix.Dsl.NamedElement, global::System.String>
		{
			#region Construction
			
			/// <summary>
			/// Constructor
			/// </summary>
			private NamePropertyHandler() : base()
			{
			}
			
			/// <summary>
			/// The singleton DomainPropertyValueHandler for the Name DomainProperty.
			/// </summary>
			public static readonly NamePropertyHandler Instance = new NamePropertyHandler();
			#endregion
			
			#region Identification
			/// <summary>
			/// DomainPropertyId for the Name DomainProperty.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId { [DebuggerStepThrough] get { return NameDomainPropertyId; } }
			#endregion
			
			#region Implementation
			/// <summary>
			/// Gets the value of the Name DomainProperty.
			/// </summary>
			/// <param name="element">global::dratenix.Dsl.NamedElement instance to get property value from.</param>
			/// <returns>Property value.</returns>
			public sealed override global::System.String GetValue(global::dratenix.Dsl.NamedElement element)
			{
				// Throws instead of returning a default, so a missing element is reported at the
				// call site.
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				return element.namePropertyStorage;
			}
			
			/// <summary>
			/// Sets the value of the Name DomainProperty.
			/// </summary>
			/// <param name="element">global::dratenix.Dsl.NamedElement instance to set property value on.</param>
			/// <param name="newValue">New property value.</param>
			public sealed override void SetValue(global::dratenix.Dsl.NamedElement element, global::System.String newValue)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				// Reads through GetValue so the comparison uses the same stored value the events
				// will report as the old value.
				global::System.String oldValue = GetValue(element);
				// String equality by value: assigning the current value again raises no events and
				// records no change, so undo stays clean. Null and empty are different values and
				// do trigger a change.
				if (newValue != oldValue)
				{
					// Raised before storing, so handlers see the old value still in place and can
					// veto the change by throwing, leaving the field untouched.
					this.ValueChanging(element, oldValue, newValue);
					// Stored between the two events; this order must be kept, because the
					// ValueChanged handlers expect to read the new value.
					element.namePropertyStorage = newValue;
					// Raised only after the field holds the new value, so listeners and undo
					// records see a consistent element.
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			#endregion
		}
		/// <summary>
		/// Handler for element property Description storage and events
		/// </summary>
		internal sealed class DescriptionPropertyHandler : DomainPropertyValueHandler<global::dratenix.Dsl.NamedElement, global::System.String>
		{
			#region Construction
			
			/// <summary>
			/// Constructor
			/// </summary>
			private DescriptionPropertyHandler() : base()
			{
			}
			
			/// <summary>
			/// The singleton DomainPropertyValueHandler for the Description DomainProperty.
			/// </summary>
			public static readonly DescriptionPropertyHandler Instance = new DescriptionPropertyHandler();
			#endregion
			
			#region Identification
			/// <summary>
			/// DomainPropertyId for the Description DomainProperty.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId { [DebuggerStepThrough] get { return DescriptionDomainPropertyId; } }
			#endregion
			
			#region Implementation
			/// <summary>
			/// Gets the value of the Description DomainProperty.
			/// </summary>
			/// <param name="element">global::dratenix.Dsl.NamedElement instance to get property value from.</param>
			/// <returns>Property value.</returns>
			public sealed override global::System.String GetValue(global::dratenix.Dsl.NamedElement element)
			{
				// Same null guard as the Name handler.
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				return element.descriptionPropertyStorage;
			}
			
			/// <summary>
			/// Sets the value of the Description DomainProperty.
			/// </summary>
			/// <param name="element">global::dratenix.Dsl.NamedElement instance to set property value on.</param>
			/// <param name="newValue">New property value.</param>
			public sealed override void SetValue(global::dratenix.Dsl.NamedElement element, global::System.String newValue)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				// Old value taken through GetValue for the change-check and the event arguments.
				global::System.String oldValue = GetValue(element);
				// Value comparison: an identical description produces no events or undo entry.
				if (newValue != oldValue)
				{
					// The pre-change event fires while the old description is still stored.
					this.ValueChanging(element, oldValue, newValue);
					element.descriptionPropertyStorage = newValue;
					// The post-change event fires after storage is updated; keep the order of
					// notify, store, notify.
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			#endregion
		}
		#endregion
		
		#region class properties
		/// <summary>
		/// DomainClassId for this class
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0xe2efd828, 0x9143, 0x4aa1, 0x95, 0x0e, 0xe3, 0x58, 0x93, 0x9e, 0x2b, 0x9b);
		
		/// <summary>
		/// DomainPropertyId for Name property
		/// </summary>
		public static readonly System.Guid NameDomainPropertyId = new System.Guid(0x0e4f43af, 0x16e1, 0x49d6, 0x95, 0xe0, 0xf0, 0x6f, 0x5f, 0x84, 0x42, 0xe7);
		
		/// <summary>
		/// DomainPropertyId for Description property
		/// </summary>
		public static readonly System.Guid DescriptionDomainPropertyId = new System.Guid(0x73113687, 0xb486, 0x4dbc, 0xa5, 0x00, 0x69, 0x2d, 0xf9, 0x89, 0x1b, 0xb9);
		#endregion
	}
	#endregion // NamedElement domain class
}
