namespace dorbevo.Modelling.ClassDiagrams
{
	#region ModelRootHasTypes
	
	/// <summary>
	/// There are no comments for dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes.DisplayName resource.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("7744483f-1077-4cc8-9974-6a720254530a")]
	[global::Microsoft.VisualStudio.Modeling.DomainRelationship(IsEmbedding=true)]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	public class ModelRootHasTypes : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		/// <summary>
		/// Initializes a new instance of <see cref="ModelRootHasTypes"/>.
		/// </summary>
		/// <param name="source">The source element.</param>
		/// <param name="target">The target element.</param>
		public ModelRootHasTypes(global::dorbevo.Modelling.ClassDiagrams.ModelRoot source, global::dorbevo.Modelling.ClassDiagrams.ModelType target)
			: base((source != null ? source.Partition : null), new global::Microsoft.VisualStudio.Modeling.RoleAssignment[]
				{
					new global::Microsoft.VisualStudio.Modeling.RoleAssignment(ModelRootHasTypes.ModelRootDomainRoleId, source),
					new global::Microsoft.VisualStudio.Modeling.RoleAssignment(ModelRootHasTypes.TypeDomainRoleId, target)
				},
				null)
		{
		}
	
		/// <summary>
		/// Initializes a new instance of <see cref="ModelRootHasTypes"/>.
		/// </summary>
		/// <param name="store">The <see cref="Store"/> where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public ModelRootHasTypes(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this((store != null ? store.DefaultPartition : null), roleAssignments, null)
		{
		}
	
		/// <summary>
		/// Initializes a new instance of <see cref="ModelRootHasTypes"/>.
		/// </summary>
		/// <param name="store">The <see cref="Store"/> where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">Properties to set for the new relationship.</param>
		public ModelRootHasTypes(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), roleAssignments, propertyAssignments)
		{
		}
	
		/// <summary>
		/// Initializes a new instance of <see cref="ModelRootHasTypes"/>.
		/// </summary>
		/// <param name="partition">The <see cref="Partition"/> where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public ModelRootHasTypes(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}
	
		/// <summary>
		/// Initializes a new instance of <see cref="ModelRootHasTypes"/>.
		/// </summary>
		/// <param name="partition">The <see cref="Partition"/> where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">Properties to set for the new relationship.</param>
		public ModelRootHasTypes(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		#region Domain Roles
		/// <summary>
		/// DomainRole ModelRoot
		/// There are no comments for dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes/ModelRoot.DisplayName resource.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("9dbe7a63-1004-42d9-acc0-4633b68463bd")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany, PropertyName="Types")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes/ModelRoot.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes/ModelRoot.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.ClassDiagrams.ModelRoot ModelRoot
		{
			// Stepping into this accessor is skipped in the debugger; the same applies to every
			// accessor marked DebuggerStepThrough.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The role-player value is cast directly rather than with "as", so a player of
				// another class would throw InvalidCastException instead of returning null.
				return (global::dorbevo.Modelling.ClassDiagrams.ModelRoot)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, ModelRootHasTypes.ModelRootDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Changing the role player re-parents the link inside the store rather than
				// creating a new link.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, ModelRootHasTypes.ModelRootDomainRoleId, value);
			}
		}
	
		/// <summary>
		/// Gets the ModelRoot that plays the ModelRoot role for the specified Type.
		/// </summary>
		/// <param name="element">An instance of ModelType that plays the Type role in the ModelRootHasTypes relationship.</param>
		/// <returns>The linked ModelRoot, or null.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ClassDiagrams.ModelRoot GetModelRoot(global::dorbevo.Modelling.ClassDiagrams.ModelType element)
		{
			// The lookup starts from the Type side of the link, so the role id passed here is
			// TypeDomainRoleId, not ModelRootDomainRoleId. The "as" cast yields null both when no
			// link exists and when the linked element is not a ModelRoot.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, ModelRootHasTypes.TypeDomainRoleId) as global::dorbevo.Modelling.ClassDiagrams.ModelRoot;
		}
	
		/// <summary>
		/// Sets the ModelRoot that plays the ModelRoot role for the specified Type.
		/// </summary>
		/// <param name="element">An instance of ModelType that plays the Type role in the ModelRootHasTypes relationship.</param>
		/// <param name="newModelRoot">The ModelRoot to link.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetModelRoot(global::dorbevo.Modelling.ClassDiagrams.ModelType element, global::dorbevo.Modelling.ClassDiagrams.ModelRoot newModelRoot)
		{
			// This goes through the Type role, which allows ZeroOne links. Setting a new root
			// replaces the type's single owning link instead of adding a second one. Passing null
			// is handed to the framework unchanged.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, ModelRootHasTypes.TypeDomainRoleId, newModelRoot);
		}
	
		/// <summary>
		/// DomainRole Type
		/// There are no comments for dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes/Type.DisplayName resource.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("706d16e2-7490-4917-a4bc-65bee06d942c")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroOne, PropagatesDelete=true, PropertyName="ModelRoot")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes/Type.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes/Type.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.ClassDiagrams.ModelType Type
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This is a direct cast, in the same way as the ModelRoot getter.
				return (global::dorbevo.Modelling.ClassDiagrams.ModelType)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, ModelRootHasTypes.TypeDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Reassigning the Type moves the ownership link to another type. The type it was
				// first linked to no longer has this link.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, ModelRootHasTypes.TypeDomainRoleId, value);
			}
		}
	
		/// <summary>
		/// Get linked elements via the ModelRootHasTypes link, where ModelRoot plays the ModelRoot role.
		/// </summary>
		/// <param name="element">One of the elements linked via the ModelRootHasTypes relationship, playing the role of ModelRoot.</param>
		/// <returns>A <see cref="LinkedElementCollection{TargetType}"/>.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelType> GetTypes(global::dorbevo.Modelling.ClassDiagrams.ModelRoot element)
		{
			// The collection is constructed from the ModelRoot role, so it lists the types that
			// this root owns. Because ModelRootHasTypes is an embedding link and its Type role has
			// PropagatesDelete set, deleting a type's link here also deletes that type.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelType>(element, ModelRootHasTypes.ModelRootDomainRoleId);
		}
	
		/// <summary>
		/// Get a readonly collection of ModelRootHasTypes links for which the ModelRoot role is played by a specified ModelRoot instance.
		/// </summary>
		/// <param name="modelRootInstance">An instance of ModelRoot that plays the ModelRoot role in the ModelRootHasTypes relationship.</param>
		/// <returns>A readonly collection of ModelRootHasTypes links.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes> GetLinksToTypes(global::dorbevo.Modelling.ClassDiagrams.ModelRoot modelRootInstance)
		{
			// The links are keyed by the ModelRoot role. The result has one entry per owned type
			// and is empty for a root with no types.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes>(modelRootInstance, ModelRootHasTypes.ModelRootDomainRoleId);
		}
	
	
		/// <summary>
		/// Get the ModelRootHasTypes link for which the Type role is played by a specified ModelType instance.
		/// This method only works if you expect at most one link to be returned.
		/// </summary>
		/// <param name="typeInstance">An instance of ModelType that plays the Type role in the ModelRootHasTypes relationship.</param>
		/// <returns>The ModelRootHasTypes link that relates a specified ModelType instance to another element.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes GetLinkToModelRoot(global::dorbevo.Modelling.ClassDiagrams.ModelType typeInstance)
		{
			// Only the first link is returned; the Type role is declared ZeroOne, so a ModelType
			// is expected to have at most one owning link. An empty list gives null rather than an
			// exception.
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes>(typeInstance, ModelRootHasTypes.TypeDomainRoleId);
			// If the store ever held more than one link for this type, every link after the first
			// would be silently ignored here.
			return (links.Count > 0) ? links[0] : null;
		}
	
		/// <summary>
		/// Gets a <see cref="ReadOnlyCollection{TDomainRelationship}" /> of <see cref="ModelRootHasTypes" /> links joined by a specified relationship instance.
		/// </summary>
		/// <param name="source">An instance of <see cref="ModelRoot"/>, which plays the <i>ModelRoot</i> role in the <i>ModelRootHasTypes</i> relationship.</param>
		/// <param name="target">An instance of <see cref="ModelType"/>, which plays the <i>Type</i> role in the <i>ModelRootHasTypes</i> relationship.</param>
		/// <returns>A readonly collection of <see cref="ModelRootHasTypes" /> links.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes> GetLinks(global::dorbevo.Modelling.ClassDiagrams.ModelRoot source, global::dorbevo.Modelling.ClassDiagrams.ModelType target)
		{
			// The result is a new list built on each call, so changes to the model afterwards are
			// not reflected in the returned collection.
			global::System.Collections.Generic.List<global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes> result = new global::System.Collections.Generic.List<global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes>();
			// Only the links owned by source are scanned, and each is matched against target. The
			// cost grows with the number of types under that root, not with the size of the store.
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes>(source, ModelRootHasTypes.ModelRootDomainRoleId);
			foreach(global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes link in links)
			{
				// The comparison is made as target.Equals(...), so a null target throws
				// NullReferenceException once at least one link exists. With no links, a null
				// target returns an empty collection without throwing.
				if (target.Equals(link.Type))
				{
					result.Add(link);
				}
			}
			// An empty collection, never null, is returned when source and target are not linked.
			return result.AsReadOnly();
		}
		
		/// <summary>
		/// Returns the relationship <see cref="ModelRootHasTypes" />, joining a specified <see cref="ModelRoot" /> and <see cref="ModelType" />.
		/// This method only works if you expect at most one link to be returned.
		/// </summary>
		/// <param name="source">An instance of <see cref="ModelRoot"/>, which plays the <i>ModelRoot</i> role in the <i>ModelRootHasTypes</i> relationship.</param>
		/// <param name="target">An instance of <see cref="ModelType"/>, which plays the <i>Type</i> role in the <i>ModelRootHasTypes</i> relationship.</param>
		/// <returns>The <see cref="ModelRootHasTypes" /> link, which joins the specified <see cref="ModelRoot" /> and <see cref="ModelType" />.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes GetLink(global::dorbevo.Modelling.ClassDiagrams.ModelRoot source, global::dorbevo.Modelling.ClassDiagrams.ModelType target)
		{
			// This is the same scan as GetLinks but it stops at the first match. The cost is
			// linear in the number of types owned by source.
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes>(source, ModelRootHasTypes.ModelRootDomainRoleId);
			foreach(global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes link in links)
			{
				// The first match in the order of source's links wins. Because the Type role is
				// ZeroOne, at most one link should match.
				if (target.Equals(link.Type))
				{
					return link;
				}
			}
			// A null return means the pair is unlinked; callers must check for it before use.
			return null;
		}
		#endregion Domain Roles
	
		#region Helper methods
		/// <summary>
		/// Identifies the domain class which this element represents.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x7744483f, 0x1077, 0x4cc8, 0x99, 0x74, 0x6a, 0x72, 0x02, 0x54, 0x53, 0x0a);
	
		/// <summary>
		/// Identifies the ModelRoot domain role.
		/// </summary>
		public static readonly global::System.Guid ModelRootDomainRoleId = new global::System.Guid(0x9dbe7a63, 0x1004, 0x42d9, 0xac, 0xc0, 0x46, 0x33, 0xb6, 0x84, 0x63, 0xbd);
	
		/// <summary>
		/// Identifies the Type domain role.
		/// </summary>
		public static readonly global::System.Guid TypeDomainRoleId = new global::System.Guid(0x706d16e2, 0x7490, 0x4917, 0xa4, 0xbc, 0x65, 0xbe, 0xe0, 0x6d, 0x94, 0x2c);
		#endregion Helper methods
	}
	#endregion ModelRootHasTypes
	
	#region CommentsReferenceTypes
	
	/// <summary>
	/// There are no comments for dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes.DisplayName resource.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("36623dc0-5d61-4622-ac99-746a59f330bb")]
	[global::Microsoft.VisualStudio.Modeling.DomainRelationship]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	public class CommentsReferenceTypes : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		/// <summary>
		/// Initializes a new instance of <see cref="CommentsReferenceTypes"/>.
		/// </summary>
		/// <param name="source">The source element.</param>
		/// <param name="target">The target element.</param>
		public CommentsReferenceTypes(global::dorbevo.Modelling.ClassDiagrams.Comment source, global::dorbevo.Modelling.ClassDiagrams.ModelType target)
			: base((source != null ? source.Partition : null), new global::Microsoft.VisualStudio.Modeling.RoleAssignment[]
				{
					new global::Microsoft.VisualStudio.Modeling.RoleAssignment(CommentsReferenceTypes.CommentDomainRoleId, source),
					new global::Microsoft.VisualStudio.Modeling.RoleAssignment(CommentsReferenceTypes.SubjectDomainRoleId, target)
				},
				null)
		{
		}
	
		/// <summary>
		/// Initializes a new instance of <see cref="CommentsReferenceTypes"/>.
		/// </summary>
		/// <param name="store">The <see cref="Store"/> where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public CommentsReferenceTypes(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this((store != null ? store.DefaultPartition : null), roleAssignments, null)
		{
		}
	
		/// <summary>
		/// Initializes a new instance of <see cref="CommentsReferenceTypes"/>.
		/// </summary>
		/// <param name="store">The <see cref="Store"/> where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">Properties to set for the new relationship.</param>
		public CommentsReferenceTypes(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), roleAssignments, propertyAssignments)
		{
		}
	
		/// <summary>
		/// Initializes a new instance of <see cref="CommentsReferenceTypes"/>.
		/// </summary>
		/// <param name="partition">The <see cref="Partition"/> where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public CommentsReferenceTypes(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}
	
		/// <summary>
		/// Initializes a new instance of <see cref="CommentsReferenceTypes"/>.
		/// </summary>
		/// <param name="partition">The <see cref="Partition"/> where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">Properties to set for the new relationship.</param>
		public CommentsReferenceTypes(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		#region Domain Roles
		/// <summary>
		/// DomainRole Comment
		/// There are no comments for dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes/Comment.DisplayName resource.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("f516d2a9-b240-4453-a69d-c6e0fc75f8ef")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany, PropertyName="Subjects")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes/Comment.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes/Comment.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.ClassDiagrams.Comment Comment
		{
			// The debugger steps over this accessor instead of into it.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This is a direct cast, in the same way as the other role getters.
				return (global::dorbevo.Modelling.ClassDiagrams.Comment)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, CommentsReferenceTypes.CommentDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Reassigning the Comment moves this reference to another comment; the type it
				// refers to stays the same.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, CommentsReferenceTypes.CommentDomainRoleId, value);
			}
		}
	
		/// <summary>
		/// Get linked elements via the CommentsReferenceTypes link, where Comment plays the Comment role.
		/// </summary>
		/// <param name="element">One of the elements linked via the CommentsReferenceTypes relationship, playing the role of Comment.</param>
		/// <returns>A <see cref="LinkedElementCollection{TargetType}"/>.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.Comment> GetComments(global::dorbevo.Modelling.ClassDiagrams.ModelType element)
		{
			// This is built from the Subject role, so it yields the comments that refer to the
			// given type. Both roles are ZeroMany, so the result may be empty or may hold many
			// comments.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.Comment>(element, CommentsReferenceTypes.SubjectDomainRoleId);
		}
	
		/// <summary>
		/// DomainRole Subject
		/// There are no comments for dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes/Subject.DisplayName resource.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("396b8582-8521-4e74-8f40-5e5ae33dd7aa")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany, PropertyName="Comments")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes/Subject.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes/Subject.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.ClassDiagrams.ModelType Subject
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This is a direct cast, in the same way as the other role getters.
				return (global::dorbevo.Modelling.ClassDiagrams.ModelType)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, CommentsReferenceTypes.SubjectDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Reassigning the Subject moves this reference to another type; the comment stays
				// the same.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, CommentsReferenceTypes.SubjectDomainRoleId, value);
			}
		}
	
		/// <summary>
		/// Get linked elements via the CommentsReferenceTypes link, where Subject plays the Subject role.
		/// </summary>
		/// <param name="element">One of the elements linked via the CommentsReferenceTypes relationship, playing the role of Subject.</param>
		/// <returns>A <see cref="LinkedElementCollection{TargetType}"/>.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelType> GetSubjects(global::dorbevo.Modelling.ClassDiagrams.Comment element)
		{
			// This is built from the Comment role, so it yields the types that the given comment
			// refers to.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelType>(element, CommentsReferenceTypes.CommentDomainRoleId);
		}
	
		/// <summary>
		/// Get a readonly collection of CommentsReferenceTypes links for which the Comment role is played by a specified Comment instance.
		/// </summary>
		/// <param name="commentInstance">An instance of Comment that plays the Comment role in the CommentsReferenceTypes relationship.</param>
		/// <returns>A readonly collection of CommentsReferenceTypes links.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes> GetLinksToSubjects(global::dorbevo.Modelling.ClassDiagrams.Comment commentInstance)
		{
			// The links are keyed by the Comment role. CommentsReferenceTypes is not an embedding
			// link, so deleting one of these links leaves the comment and the type in place.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes>(commentInstance, CommentsReferenceTypes.CommentDomainRoleId);
		}
	
		/// <summary>
		/// Get a readonly collection of CommentsReferenceTypes links for which the Subject role is played by a specified ModelType instance.
		/// </summary>
		/// <param name="subjectInstance">An instance of ModelType that plays the Subject role in the CommentsReferenceTypes relationship.</param>
		/// <returns>A readonly collection of CommentsReferenceTypes links.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes> GetLinksToComments(global::dorbevo.Modelling.ClassDiagrams.ModelType subjectInstance)
		{
			// The links are keyed by the Subject role, which gives the reverse view of
			// GetLinksToSubjects.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes>(subjectInstance, CommentsReferenceTypes.SubjectDomainRoleId);
		}
	
		/// <summary>
		/// Gets a <see cref="ReadOnlyCollection{TDomainRelationship}" /> of <see cref="CommentsReferenceTypes" /> links joined by a specified relationship instance.
		/// </summary>
		/// <param name="source">An instance of <see cref="Comment"/>, which plays the <i>Comment</i> role in the <i>CommentsReferenceTypes</i> relationship.</param>
		/// <param name="target">An instance of <see cref="ModelType"/>, which plays the <i>Subject</i> role in the <i>CommentsReferenceTypes</i> relationship.</param>
		/// <returns>A readonly collection of <see cref="CommentsReferenceTypes" /> links.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes> GetLinks(global::dorbevo.Modelling.ClassDiagrams.Comment source, global::dorbevo.Modelling.ClassDiagrams.ModelType target)
		{
			// A fresh list is built on each call, so the result is a snapshot of the links at that
			// moment.
			global::System.Collections.Generic.List<global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes> result = new global::System.Collections.Generic.List<global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes>();
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes>(source, CommentsReferenceTypes.CommentDomainRoleId);
			foreach(global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes link in links)
			{
				// A null target throws here only when source has at least one link. Since both
				// roles are ZeroMany, duplicate links between the same pair are all collected.
				if (target.Equals(link.Subject))
				{
					result.Add(link);
				}
			}
			return result.AsReadOnly();
		}
		
		/// <summary>
		/// Returns the relationship <see cref="CommentsReferenceTypes" />, joining a specified <see cref="ModelType" /> and <see cref="Comment" />.
		/// This method only works if you expect at most one link to be returned.
		/// </summary>
		/// <param name="source">An instance of <see cref="Comment"/>, which plays the <i>Comment</i> role in the <i>CommentsReferenceTypes</i> relationship.</param>
		/// <param name="target">An instance of <see cref="ModelType"/>, which plays the <i>Subject</i> role in the <i>CommentsReferenceTypes</i> relationship.</param>
		/// <returns>The <see cref="CommentsReferenceTypes" /> link, which joins the specified <see cref="ModelType" /> and <see cref="Comment" />.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes GetLink(global::dorbevo.Modelling.ClassDiagrams.Comment source, global::dorbevo.Modelling.ClassDiagrams.ModelType target)
		{
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes>(source, CommentsReferenceTypes.CommentDomainRoleId);
			foreach(global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes link in links)
			{
				// Only the first matching link is returned. Any further duplicates between the
				// same comment and type are skipped.
				if (target.Equals(link.Subject))
				{
					return link;
				}
			}
			// A null return means the comment does not refer to the type.
			return null;
		}
		#endregion Domain Roles
	
		#region Helper methods
		/// <summary>
		/// Identifies the domain class which this element represents.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x36623dc0, unchecked((short)0x5d61), unchecked((short)0x4622), 0xac, 0x99, 0x74, 0x6a, 0x59, 0xf3, 0x30, 0xbb);
	
		/// <summary>
		/// Identifies the Comment domain role.
		/// </summary>
		public static readonly global::System.Guid CommentDomainRoleId = new global::System.Guid(0xf516d2a9, 0xb240, 0x4453, 0xa6, 0x9d, 0xc6, 0xe0, 0xfc, 0x75, 0xf8, 0xef);
	
		/// <summary>
		/// Identifies the Subject domain role.
		/// </summary>
		public static readonly global::System.Guid SubjectDomainRoleId = new global::System.Guid(0x396b8582, 0x8521, 0x4e74, 0x8f, 0x40, 0x5e, 0x5a, 0xe3, 0x3d, 0xd7, 0xaa);
		#endregion Helper methods
	}
	#endregion CommentsReferenceTypes
	
	#region Implementation
	
	/// <summary>
	/// There are no comments for dorbevo.Modelling.ClassDiagrams.Implementation.DisplayName resource.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("3020055e-c375-439a-9292-37d536e3db89")]
	[global::Microsoft.VisualStudio.Modeling.DomainRelationship]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ClassDiagrams.Implementation.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ClassDiagrams.Implementation.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	public class Implementation : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		/// <summary>
		/// Initializes a new instance of <see cref="Implementation"/>.
		/// </summary>
		/// <param name="source">The source element.</param>
		/// <param name="target">The target element.</param>
		public Implementation(global::dorbevo.Modelling.ClassDiagrams.ModelInterface source, global::dorbevo.Modelling.ClassDiagrams.ModelType target)
			: base((source != null ? source.Partition : null), new global::Microsoft.VisualStudio.Modeling.RoleAssignment[]
				{
					new global::Microsoft.VisualStudio.Modeling.RoleAssignment(Implementation.ImplementDomainRoleId, source),
					new global::Microsoft.VisualStudio.Modeling.RoleAssignment(Implementation.ImplementorDomainRoleId, target)
				},
				null)
		{
		}
	
		/// <summary>
		/// Initializes a new instance of <see cref="Implementation"/>.
		/// </summary>
		/// <param name="store">The <see cref="Store"/> where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public Implementation(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this((store != null ? store.DefaultPartition : null), roleAssignments, null)
		{
		}
	
		/// <summary>
		/// Initializes a new instance of <see cref="Implementation"/>.
		/// </summary>
		/// <param name="store">The <see cref="Store"/> where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">Properties to set for the new relationship.</param>
		public Implementation(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), roleAssignments, propertyAssignments)
		{
		}
	
		/// <summary>
		/// Initializes a new instance of <see cref="Implementation"/>.
		/// </summary>
		/// <param name="partition">The <see cref="Partition"/> where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public Implementation(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}
	
		/// <summary>
		/// Initializes a new instance of <see cref="Implementation"/>.
		/// </summary>
		/// <param name="partition">The <see cref="Partition"/> where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">Properties to set for the new relationship.</param>
		public Implementation(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		#region Domain Roles
		/// <summary>
		/// DomainRole Implement
		/// There are no comments for dorbevo.Modelling.ClassDiagrams.Implementation/Implement.DisplayName resource.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("35cdd07e-e89f-4ffa-b607-b23da3b74486")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany, PropertyName="Implementors")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ClassDiagrams.Implementation/Implement.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ClassDiagrams.Implementation/Implement.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.ClassDiagrams.ModelInterface Implement
		{
			// The debugger steps over this accessor instead of into it.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This is a direct cast to ModelInterface, so a player of any other class throws
				// InvalidCastException.
				return (global::dorbevo.Modelling.ClassDiagrams.ModelInterface)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, Implementation.ImplementDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// The Implement role is the interface side of the link, which is also the source
				// passed first in the two-element constructor.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, Implementation.ImplementDomainRoleId, value);
			}
		}
	
		/// <summary>
		/// Get linked elements via the Implementation link, where Implement plays the Implement role.
		/// </summary>
		/// <param name="element">One of the elements linked via the Implementation relationship, playing the role of Implement.</param>
		/// <returns>A <see cref="LinkedElementCollection{TargetType}"/>.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelInterface> GetImplements(global::dorbevo.Modelling.ClassDiagrams.ModelType element)
		{
			// Starting from the Implementor role, this lists the interfaces that a given type
			// implements.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelInterface>(element, Implementation.ImplementorDomainRoleId);
		}
	
		/// <summary>
		/// DomainRole Implementor
		/// There are no comments for dorbevo.Modelling.ClassDiagrams.Implementation/Implementor.DisplayName resource.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("2d0f188b-e5ee-436f-a754-2c2eb2e36e69")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany, PropertyName="Implements")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ClassDiagrams.Implementation/Implementor.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ClassDiagrams.Implementation/Implementor.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.ClassDiagrams.ModelType Implementor
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This is a direct cast, in the same way as the other role getters.
				return (global::dorbevo.Modelling.ClassDiagrams.ModelType)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, Implementation.ImplementorDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Reassigning the Implementor moves this implementation to another type; the
				// interface stays the same.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, Implementation.ImplementorDomainRoleId, value);
			}
		}
	
		/// <summary>
		/// Get linked elements via the Implementation link, where Implementor plays the Implementor role.
		/// </summary>
		/// <param name="element">One of the elements linked via the Implementation relationship, playing the role of Implementor.</param>
		/// <returns>A <see cref="LinkedElementCollection{TargetType}"/>.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelType> GetImplementors(global::dorbevo.Modelling.ClassDiagrams.ModelInterface element)
		{
			// Starting from the Implement role, this lists the types that implement a given
			// interface.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelType>(element, Implementation.ImplementDomainRoleId);
		}
	
		/// <summary>
		/// Get a readonly collection of Implementation links for which the Implement role is played by a specified ModelInterface instance.
		/// </summary>
		/// <param name="implementInstance">An instance of ModelInterface that plays the Implement role in the Implementation relationship.</param>
		/// <returns>A readonly collection of Implementation links.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ClassDiagrams.Implementation> GetLinksToImplementors(global::dorbevo.Modelling.ClassDiagrams.ModelInterface implementInstance)
		{
			// The links are keyed by the Implement role, with one entry for each implementing
			// type. The result is empty when the interface has no implementors.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.Implementation>(implementInstance, Implementation.ImplementDomainRoleId);
		}
	
		/// <summary>
		/// Get a readonly collection of Implementation links for which the Implementor role is played by a specified ModelType instance.
		/// </summary>
		/// <param name="implementorInstance">An instance of ModelType that plays the Implementor role in the Implementation relationship.</param>
		/// <returns>A readonly collection of Implementation links.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ClassDiagrams.Implementation> GetLinksToImplements(global::dorbevo.Modelling.ClassDiagrams.ModelType implementorInstance)
		{
			// The links are keyed by the Implementor role, with one entry for each interface the
			// type implements.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.Implementation>(implementorInstance, Implementation.ImplementorDomainRoleId);
		}
	
		/// <summary>
		/// Gets a <see cref="ReadOnlyCollection{TDomainRelationship}" /> of <see cref="Implementation" /> links joined by a specified relationship instance.
		/// </summary>
		/// <param name="source">An instance of <see cref="ModelInterface"/>, which plays the <i>Implement</i> role in the <i>Implementation</i> relationship.</param>
		/// <param name="target">An instance of <see cref="ModelType"/>, which plays the <i>Implementor</i> role in the <i>Implementation</i> relationship.</param>
		/// <returns>A readonly collection of <see cref="Implementation" /> links.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ClassDiagrams.Implementation> GetLinks(global::dorbevo.Modelling.ClassDiagrams.ModelInterface source, global::dorbevo.Modelling.ClassDiagrams.ModelType target)
		{
			// A new list is built on each call, so the result does not follow later changes to the
			// model.
			global::System.Collections.Generic.List<global::dorbevo.Modelling.ClassDiagrams.Implementation> result = new global::System.Collections.Generic.List<global::dorbevo.Modelling.ClassDiagrams.Implementation>();
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.ClassDiagrams.Implementation> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.Implementation>(source, Implementation.ImplementDomainRoleId);
			foreach(global::dorbevo.Modelling.ClassDiagrams.Implementation link in links)
			{
				// A null target throws once source has any links. Both roles are ZeroMany, so
				// repeated links between the same interface and type all land in the result.
				if (target.Equals(link.Implementor))
				{
					result.Add(link);
				}
			}
			// An empty collection is returned, never null, when the interface and type are not
			// linked.
			return result.AsReadOnly();
		}
		
		/// <summary>
		/// Returns the relationship <see cref="Implementation" />, joining a specified <see cref="ModelType" /> and <see cref="ModelInterface" />.
		/// This method only works if you expect at most one link to be returned.
		/// </summary>
		/// <param name="source">An instance of <see cref="ModelInterface"/>, which plays the <i>Implement</i> role in the <i>Implementation</i> relationship.</param>
		/// <param name="target">An instance of <see cref="ModelType"/>, which plays the <i>Implementor</i> role in the <i>Implementation</i> relationship.</param>
		/// <returns>The <see cref="Implementation" /> link, which joins the specified <see cref="ModelType" /> and <see cref="ModelInterface" />.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ClassDiagrams.Implementation GetLink(global::dorbevo.Modelling.ClassDiagrams.ModelInterface source, global::dorbevo.Modelling.ClassDiagrams.ModelType target)
		{
			// The scan covers only the interface's own links, so its cost depends on how many
			// types implement that interface.
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.ClassDiagrams.Implementation> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.Implementation>(source, Implementation.ImplementDomainRoleId);
			foreach(global::dorbevo.Modelling.ClassDiagrams.Implementation link in links)
			{
				// Only the first match is returned, and the order comes from source's links.
				if (target.Equals(link.Implementor))
				{
					return link;
				}
			}
			// A null return means the type does not implement the interface.
			return null;
		}
		#endregion Domain Roles
	
		#region Helper methods
		/// <summary>
		/// Identifies the domain class which this element represents.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x3020055e, 0xc375, 0x439a, 0x92, 0x92, 0x37, 0xd5, 0x36, 0xe3, 0xdb, 0x89);
	
		/// <summary>
		/// Identifies the Implement domain role.
		/// </summary>
		public static readonly global::System.Guid ImplementDomainRoleId = new global::System.Guid(0x35cdd07e, 0xe89f, 0x4ffa, 0xb6, 0x07, 0xb2, 0x3d, 0xa3, 0xb7, 0x44, 0x86);
	
		/// <summary>
		/// Identifies the Implementor domain role.
		/// </summary>
		public static readonly global::System.Guid ImplementorDomainRoleId = new global::System.Guid(0x2d0f188b, 0xe5ee, 0x436f, 0xa7, 0x54, 0x2c, 0x2e, 0xb2, 0xe3, 0x6e, 0x69);
		#endregion Helper methods
	}
	#endregion Implementation
}
