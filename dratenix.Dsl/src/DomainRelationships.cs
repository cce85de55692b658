namespace dratenix.Dsl
{
	#region PersistentObjectModelHasPersistentRootObject

	/// <summary>
	/// ElementLink PersistentObjectModelHasPersistentRootObject.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("6267dcb6-a73d-48b9-99df-df4775699837")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dratenix.Dsl.PersistentObjectModelHasPersistentRootObject.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dratenix.Dsl.PersistentObjectModelHasPersistentRootObject.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.DomainRelationshipAttribute(IsEmbedding = true)]
	public class PersistentObjectModelHasPersistentRootObject : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor, domain properties

		/// <summary>
		/// PersistentObjectModelHasPersistentRootObject domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x6267dcb6, 0xa73d, 0x48b9, 0x99, 0xdf, 0xdf, 0x47, 0x75, 0x69, 0x98, 0x37);

		/// <summary>
		/// Role PersistentObjectModel Domain Role Id.
		/// </summary>
		public static readonly global::System.Guid PersistentObjectModelDomainRoleId = new global::System.Guid(0xc76c6595, 0xa208, 0x471e, 0x81, 0x05, 0x43, 0x82, 0x4f, 0x27, 0x60, 0x91);

		/// <summary>
		/// Role PersistentRootObject Domain Role Id.
		/// </summary>
		public static readonly global::System.Guid PersistentRootObjectDomainRoleId = new global::System.Guid(0x2f487e42, 0x84ca, 0x4de0, 0xa0, 0xe5, 0x6a, 0xb9, 0x54, 0x1c, 0x0f, 0x97);

		#endregion
		#region Constructor

		/// <summary>
		/// Relationship PersistentObjectModelHasPersistentRootObject.
		/// <param name="source">Source of the relationship.</param>
		/// <param name="target">Target of the relationship.</param>
		/// </summary>
		public PersistentObjectModelHasPersistentRootObject(global::dratenix.Dsl.PersistentObjectModel source, global::dratenix.Dsl.PersistentRootObject target)
			 : base(source != null ? source.Partition : null, new global::Microsoft.VisualStudio.Modeling.RoleAssignment[]
			{
				new global::Microsoft.VisualStudio.Modeling.RoleAssignment(PersistentObjectModelDomainRoleId, source),
				new global::Microsoft.VisualStudio.Modeling.RoleAssignment(PersistentRootObjectDomainRoleId, target),
			}, null)
		{
		}

		/// <summary>
		/// Relationship PersistentObjectModelHasPersistentRootObject.
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// </summary>
		public PersistentObjectModelHasPersistentRootObject(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			 : base(store != null ? store.DefaultPartition : null, roleAssignments, null)
		{
		}

		/// <summary>
		/// Relationship PersistentObjectModelHasPersistentRootObject.
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of relationship property assignments for the new link.</param>
		/// </summary>
		public PersistentObjectModelHasPersistentRootObject(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			 : base(store != null ? store.DefaultPartition : null, roleAssignments, propertyAssignments)
		{
		}
		/// <summary>
		/// Relationship PersistentObjectModelHasPersistentRootObject.
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// </summary>
		public PersistentObjectModelHasPersistentRootObject(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			 : base(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// Relationship PersistentObjectModelHasPersistentRootObject.
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of relationship property assignments for the new link.</param>
		/// </summary>
		public PersistentObjectModelHasPersistentRootObject(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			 : base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion

		#region Role properties

		#region PersistentObjectModel

		/// <summary>
		/// Role PersistentObjectModel.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName = "PersistentRootObject", PropertyDisplayNameKey = "dratenix.Dsl.PersistentObjectModelHasPersistentRootObject/PersistentObjectModel.PropertyDisplayName", Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.One)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("c76c6595-a208-471e-8105-43824f276091")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dratenix.Dsl.PersistentObjectModelHasPersistentRootObject/PersistentObjectModel.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dratenix.Dsl.PersistentObjectModelHasPersistentRootObject/PersistentObjectModel.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		public virtual global::dratenix.Dsl.PersistentObjectModel PersistentObjectModel
		{
			[global::System.Diagnostics.DebuggerStepThrough()]
			get
			{
				// The direct cast throws if the player is not a PersistentObjectModel, rather than
				// returning null.
				return (global::dratenix.Dsl.PersistentObjectModel)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, PersistentObjectModelDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough()]
			set
			{
				// Assigning a new player moves this existing link to another model instead of
				// creating a new one.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, PersistentObjectModelDomainRoleId, value);
			}
		}
		/// <summary>
		/// Gets the PersistentObjectModel related to the specified PersistentRootObject instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::dratenix.Dsl.PersistentObjectModel GetPersistentObjectModel(global::dratenix.Dsl.PersistentRootObject element)
		{
			// The role id passed is the one this element plays, the root-object side, so the call
			// returns the player at the other end. Swapping in the model's role id would look the
			// element up on the wrong side. The "as" cast yields null when no link exists or the
			// player is of another type.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, PersistentObjectModelHasPersistentRootObject.PersistentRootObjectDomainRoleId) as global::dratenix.Dsl.PersistentObjectModel;
		}
		/// <summary>
		/// Sets the related PersistentObjectModel for the specified PersistentRootObject instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static void SetPersistentObjectModel(global::dratenix.Dsl.PersistentRootObject element, global::dratenix.Dsl.PersistentObjectModel newPersistentObjectModel)
		{
			// The link is set from the root object's side, using the role it plays. The owning
			// model is the opposite player.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, PersistentObjectModelHasPersistentRootObject.PersistentRootObjectDomainRoleId, newPersistentObjectModel);
		}

		#endregion

		#region PersistentRootObject

		/// <summary>
		/// Role PersistentRootObject.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName = "PersistentObjectModel", PropertyDisplayNameKey = "dratenix.Dsl.PersistentObjectModelHasPersistentRootObject/PersistentRootObject.PropertyDisplayName", PropagatesDelete = true, PropagatesCopy = true, Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.One)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("2f487e42-84ca-4de0-a0e5-6ab9541c0f97")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dratenix.Dsl.PersistentObjectModelHasPersistentRootObject/PersistentRootObject.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dratenix.Dsl.PersistentObjectModelHasPersistentRootObject/PersistentRootObject.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		public virtual global::dratenix.Dsl.PersistentRootObject PersistentRootObject
		{
			[global::System.Diagnostics.DebuggerStepThrough()]
			get
			{
				// The direct cast throws if the player is not a PersistentRootObject.
				return (global::dratenix.Dsl.PersistentRootObject)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, PersistentRootObjectDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough()]
			set
			{
				// Assigning a new player moves this existing link to point at another root object.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, PersistentRootObjectDomainRoleId, value);
			}
		}
		/// <summary>
		/// Gets the PersistentRootObject related to the specified PersistentObjectModel instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::dratenix.Dsl.PersistentRootObject GetPersistentRootObject(global::dratenix.Dsl.PersistentObjectModel element)
		{
			// The element plays the model role here, so the model's role id is passed to reach the
			// root object at the other end. The result is null when the model has no root object
			// yet.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, PersistentObjectModelHasPersistentRootObject.PersistentObjectModelDomainRoleId) as global::dratenix.Dsl.PersistentRootObject;
		}
		/// <summary>
		/// Sets the related PersistentRootObject for the specified PersistentObjectModel instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static void SetPersistentRootObject(global::dratenix.Dsl.PersistentObjectModel element, global::dratenix.Dsl.PersistentRootObject newPersistentRootObject)
		{
			// The link is set from the model's side, using the role the model plays. The new root
			// object becomes the opposite player.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, PersistentObjectModelHasPersistentRootObject.PersistentObjectModelDomainRoleId, newPersistentRootObject);
		}

		#endregion

		#endregion

		#region Get links

		/// <summary>
		/// Retrieves link to PersistentRootObject.
		/// </summary>
		/// <param name="persistentObjectModelInstance">Source role.</param>
		[global::System.Diagnostics.DebuggerStepThrough()]
		static public global::dratenix.Dsl.PersistentObjectModelHasPersistentRootObject GetLinkToPersistentRootObject(global::dratenix.Dsl.PersistentObjectModel persistentObjectModelInstance)
		{
			global::System.Collections.Generic.IList< global::dratenix.Dsl.PersistentObjectModelHasPersistentRootObject> elements = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dratenix.Dsl.PersistentObjectModelHasPersistentRootObject>(persistentObjectModelInstance, PersistentObjectModelDomainRoleId);
			// The model role has multiplicity One, so at most one link is expected. The first is
			// returned, or null when the model has none.
			return elements.Count == 0 ? null : elements[0];
		}

		/// <summary>
		/// Retrieves link to PersistentObjectModel.
		/// </summary>
		/// <param name="persistentRootObjectInstance">Target role.</param>
		[global::System.Diagnostics.DebuggerStepThrough()]
		static public global::dratenix.Dsl.PersistentObjectModelHasPersistentRootObject GetLinkToPersistentObjectModel(global::dratenix.Dsl.PersistentRootObject persistentRootObjectInstance)
		{
			global::System.Collections.Generic.IList< global::dratenix.Dsl.PersistentObjectModelHasPersistentRootObject> elements = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dratenix.Dsl.PersistentObjectModelHasPersistentRootObject>(persistentRootObjectInstance, PersistentRootObjectDomainRoleId);
			// The root-object role also has multiplicity One, so the first link found is the only
			// one. The result is null when the root object is not yet embedded.
			return elements.Count == 0 ? null : elements[0];
		}

		/// <summary>
		/// Gets a collection of PersistentObjectModelHasPersistentRootObject links. Returns an empty collection if no elements are found.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<PersistentObjectModelHasPersistentRootObject> GetLinks(global::dratenix.Dsl.PersistentObjectModel source, global::dratenix.Dsl.PersistentRootObject target)
		{
			global::System.Collections.Generic.List<PersistentObjectModelHasPersistentRootObject> links = new global::System.Collections.Generic.List<PersistentObjectModelHasPersistentRootObject>();
			// Links are gathered from the source side and then filtered by target below.
			global::System.Collections.Generic.IList< global::dratenix.Dsl.PersistentObjectModelHasPersistentRootObject> allLinks = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks< global::dratenix.Dsl.PersistentObjectModelHasPersistentRootObject>(source, PersistentObjectModelDomainRoleId);
			foreach (global::dratenix.Dsl.PersistentObjectModelHasPersistentRootObject link in allLinks)
			{
				// Target must not be null: Equals is called on it for every link found, so a null
				// target throws once the source has any link of this kind.
				if (target.Equals(link.PersistentRootObject))
				{
					links.Add(link);
				}
			}
			// The result is wrapped read-only so callers cannot change the matched list. It is
			// empty when no link joins source and target.
			return links.AsReadOnly();
		}

		/// <summary>
		/// Retrieves the link to PersistentRootObject.
		/// </summary>
		/// <param name="source">Source role.</param><param name="target">Target role.</param>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::dratenix.Dsl.PersistentObjectModelHasPersistentRootObject GetLink(global::dratenix.Dsl.PersistentObjectModel source, global::dratenix.Dsl.PersistentRootObject target)
		{
			global::System.Collections.Generic.IList< global::dratenix.Dsl.PersistentObjectModelHasPersistentRootObject> allLinks = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks< global::dratenix.Dsl.PersistentObjectModelHasPersistentRootObject>(source, PersistentObjectModelDomainRoleId);
			foreach (global::dratenix.Dsl.PersistentObjectModelHasPersistentRootObject link in allLinks)
			{
				// Target must not be null here either, because Equals is called on it while
				// scanning the source's links.
				if (target.Equals(link.PersistentRootObject))
				{
					return link;
				}
			}
			// Null means the source holds no link to this target.
			return null;
		}
		#endregion
	}
	#endregion

	#region PersistentObjectBaseHasProperties

	/// <summary>
	/// ElementLink PersistentObjectBaseHasProperties.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("9c649b6e-8bba-4a72-b60d-fe9a7f3a0029")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dratenix.Dsl.PersistentObjectBaseHasProperties.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dratenix.Dsl.PersistentObjectBaseHasProperties.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.DomainRelationshipAttribute(IsEmbedding = true)]
	public class PersistentObjectBaseHasProperties : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor, domain properties

		/// <summary>
		/// PersistentObjectBaseHasProperties domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x9c649b6e, 0x8bba, 0x4a72, 0xb6, 0x0d, 0xfe, 0x9a, 0x7f, 0x3a, 0x00, 0x29);

		/// <summary>
		/// Role PersistentObjectBase Domain Role Id.
		/// </summary>
		public static readonly global::System.Guid PersistentObjectBaseDomainRoleId = new global::System.Guid(0xfb92dafd, 0xaca3, 0x4ccb, 0xbf, 0xb2, 0x8e, 0xe0, 0xd9, 0x2a, 0x88, 0x93);

		/// <summary>
		/// Role Property Domain Role Id.
		/// </summary>
		public static readonly global::System.Guid PropertyDomainRoleId = new global::System.Guid(0x6a378763, 0x0bdd, 0x422a, 0xbe, 0xe5, 0xc4, 0x8e, 0x81, 0x76, 0x2b, 0x0b);

		#endregion
		#region Constructor

		/// <summary>
		/// Relationship PersistentObjectBaseHasProperties.
		/// <param name="source">Source of the relationship.</param>
		/// <param name="target">Target of the relationship.</param>
		/// </summary>
		public PersistentObjectBaseHasProperties(global::dratenix.Dsl.PersistentObjectBase source, global::dratenix.Dsl.Property target)
			 : base(source != null ? source.Partition : null, new global::Microsoft.VisualStudio.Modeling.RoleAssignment[]
			{
				new global::Microsoft.VisualStudio.Modeling.RoleAssignment(PersistentObjectBaseDomainRoleId, source),
				new global::Microsoft.VisualStudio.Modeling.RoleAssignment(PropertyDomainRoleId, target),
			}, null)
		{
		}

		/// <summary>
		/// Relationship PersistentObjectBaseHasProperties.
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// </summary>
		public PersistentObjectBaseHasProperties(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			 : base(store != null ? store.DefaultPartition : null, roleAssignments, null)
		{
		}

		/// <summary>
		/// Relationship PersistentObjectBaseHasProperties.
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of relationship property assignments for the new link.</param>
		/// </summary>
		public PersistentObjectBaseHasProperties(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			 : base(store != null ? store.DefaultPartition : null, roleAssignments, propertyAssignments)
		{
		}
		/// <summary>
		/// Relationship PersistentObjectBaseHasProperties.
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// </summary>
		public PersistentObjectBaseHasProperties(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			 : base(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// Relationship PersistentObjectBaseHasProperties.
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of relationship property assignments for the new link.</param>
		/// </summary>
		public PersistentObjectBaseHasProperties(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			 : base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion

		#region Role properties

		#region PersistentObjectBase

		/// <summary>
		/// Role PersistentObjectBase.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName = "Properties", PropertyDisplayNameKey = "dratenix.Dsl.PersistentObjectBaseHasProperties/PersistentObjectBase.PropertyDisplayName", Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("fb92dafd-aca3-4ccb-bfb2-8ee0d92a8893")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dratenix.Dsl.PersistentObjectBaseHasProperties/PersistentObjectBase.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dratenix.Dsl.PersistentObjectBaseHasProperties/PersistentObjectBase.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		public virtual global::dratenix.Dsl.PersistentObjectBase PersistentObjectBase
		{
			[global::System.Diagnostics.DebuggerStepThrough()]
			get
			{
				// The direct cast throws if the player is not a PersistentObjectBase.
				return (global::dratenix.Dsl.PersistentObjectBase)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, PersistentObjectBaseDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough()]
			set
			{
				// Assigning a new player moves the property to a different owner through this same
				// link.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, PersistentObjectBaseDomainRoleId, value);
			}
		}
		/// <summary>
		/// Gets the PersistentObjectBase related to the specified Property instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::dratenix.Dsl.PersistentObjectBase GetPersistentObjectBase(global::dratenix.Dsl.Property element)
		{
			// The property plays the Property role, so that id is passed to reach its owner. The
			// result is null for a property not yet embedded, which the ZeroOne multiplicity
			// allows.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, PersistentObjectBaseHasProperties.PropertyDomainRoleId) as global::dratenix.Dsl.PersistentObjectBase;
		}
		/// <summary>
		/// Sets the related PersistentObjectBase for the specified Property instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static void SetPersistentObjectBase(global::dratenix.Dsl.Property element, global::dratenix.Dsl.PersistentObjectBase newPersistentObjectBase)
		{
			// The link is set from the property's side. Its role allows at most one owner.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, PersistentObjectBaseHasProperties.PropertyDomainRoleId, newPersistentObjectBase);
		}

		#endregion

		#region Property

		/// <summary>
		/// Role Property.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName = "PersistentObjectBase", PropertyDisplayNameKey = "dratenix.Dsl.PersistentObjectBaseHasProperties/Property.PropertyDisplayName", PropagatesDelete = true, Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroOne)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("6a378763-0bdd-422a-bee5-c48e81762b0b")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dratenix.Dsl.PersistentObjectBaseHasProperties/Property.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dratenix.Dsl.PersistentObjectBaseHasProperties/Property.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		public virtual global::dratenix.Dsl.Property Property
		{
			[global::System.Diagnostics.DebuggerStepThrough()]
			get
			{
				// The direct cast throws if the player is not a Property.
				return (global::dratenix.Dsl.Property)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, PropertyDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough()]
			set
			{
				// Assigning a new player makes this link embed a different property.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, PropertyDomainRoleId, value);
			}
		}
		/// <summary>
		/// Gets all linked Property instances.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.Property> GetProperties(global::dratenix.Dsl.PersistentObjectBase element)
		{
			// A new collection object is made on each call, but it reads the links of the element
			// at the time of use rather than taking a copy.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.Property>(element, PersistentObjectBaseHasProperties.PersistentObjectBaseDomainRoleId);
		}

		#endregion

		#endregion

		#region Get links

		/// <summary>
		/// Gets a collection of Properties links. Returns an empty collection if no elements are found.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough()]
		static public global::System.Collections.ObjectModel.ReadOnlyCollection<global::dratenix.Dsl.PersistentObjectBaseHasProperties> GetLinksToProperties(global::dratenix.Dsl.PersistentObjectBase persistentObjectBaseInstance)
		{
			// Links are read from the owner's side, so every property embedded in this instance is
			// returned. The collection is empty when there are none.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dratenix.Dsl.PersistentObjectBaseHasProperties>(persistentObjectBaseInstance, PersistentObjectBaseDomainRoleId);
		}

		/// <summary>
		/// Retrieves link to PersistentObjectBase.
		/// </summary>
		/// <param name="propertyInstance">Target role.</param>
		[global::System.Diagnostics.DebuggerStepThrough()]
		static public global::dratenix.Dsl.PersistentObjectBaseHasProperties GetLinkToPersistentObjectBase(global::dratenix.Dsl.Property propertyInstance)
		{
			global::System.Collections.Generic.IList< global::dratenix.Dsl.PersistentObjectBaseHasProperties> elements = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dratenix.Dsl.PersistentObjectBaseHasProperties>(propertyInstance, PropertyDomainRoleId);
			// The Property role is ZeroOne, so a property has at most one owning link. The result
			// is null when none exists.
			return elements.Count == 0 ? null : elements[0];
		}

		/// <summary>
		/// Gets a collection of PersistentObjectBaseHasProperties links. Returns an empty collection if no elements are found.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<PersistentObjectBaseHasProperties> GetLinks(global::dratenix.Dsl.PersistentObjectBase source, global::dratenix.Dsl.Property target)
		{
			global::System.Collections.Generic.List<PersistentObjectBaseHasProperties> links = new global::System.Collections.Generic.List<PersistentObjectBaseHasProperties>();
			// Links are gathered from the source side; for an object with many properties, each
			// call scans all of them.
			global::System.Collections.Generic.IList< global::dratenix.Dsl.PersistentObjectBaseHasProperties> allLinks = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks< global::dratenix.Dsl.PersistentObjectBaseHasProperties>(source, PersistentObjectBaseDomainRoleId);
			foreach (global::dratenix.Dsl.PersistentObjectBaseHasProperties link in allLinks)
			{
				// Target must not be null: Equals is called on it for each properties link of the
				// source. An empty source never reaches this call, so a null target only fails
				// when links exist.
				if (target.Equals(link.Property))
				{
					links.Add(link);
				}
			}
			// The result is wrapped read-only and is empty when source and target are not linked.
			return links.AsReadOnly();
		}

		/// <summary>
		/// Retrieves the link to Property.
		/// </summary>
		/// <param name="source">Source role.</param><param name="target">Target role.</param>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::dratenix.Dsl.PersistentObjectBaseHasProperties GetLink(global::dratenix.Dsl.PersistentObjectBase source, global::dratenix.Dsl.Property target)
		{
			global::System.Collections.Generic.IList< global::dratenix.Dsl.PersistentObjectBaseHasProperties> allLinks = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks< global::dratenix.Dsl.PersistentObjectBaseHasProperties>(source, PersistentObjectBaseDomainRoleId);
			foreach (global::dratenix.Dsl.PersistentObjectBaseHasProperties link in allLinks)
			{
				// Target must not be null, since Equals is called on it for each link of the
				// source.
				if (target.Equals(link.Property))
				{
					return link;
				}
			}
			// Null means the property is not embedded in this source.
			return null;
		}
		#endregion
	}
	#endregion
}
