#pragma warning disable 108, 1591
namespace dratenix.Dsl
{
	#region Domain relationship
	/// <summary>
	/// Represents the ElementLink PersistentObjectModelHasComments.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainRelationshipAttribute(IsEmbedding=true)]
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("d3e61190-af1f-403e-aa88-3919edf0a83c")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dratenix.Dsl.PersistentObjectModelHasComments.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.PersistentObjectModelHasComments.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	public class PersistentObjectModelHasComments : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor, domain class Id
		
		/// <summary>
		/// PersistentObjectModelHasComments domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xd3e61190,0xaf1f,0x403e,0xaa,0x88,0x39,0x19,0xed,0xf0,0xa8,0x3c);
		
		/// <summary>
		/// Creates a new instance of "PersistentObjectModelHasComments" relationship.
		/// </summary>
		/// <param name="source">The <see cref="PersistentObjectModel"/> instance to be the Source.</param>
		/// <param name="target">The <see cref="Comment"/> instance to be the Target.</param>
		public PersistentObjectModelHasComments(global::dratenix.Dsl.PersistentObjectModel source, global::dratenix.Dsl.Comment target)
			: 
				base((source != null ? source.Partition : null), new global::Microsoft.VisualStudio.Modeling.RoleAssignment[]{new global::Microsoft.VisualStudio.Modeling.RoleAssignment(PersistentObjectModelDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(CommentDomainRoleId, target)}, null)
		{}
		
		/// <summary>
		/// Creates a new instance of "PersistentObjectModelHasComments" relationship.
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">Relationship role assignments for the relationship.</param>

		public PersistentObjectModelHasComments(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base((store != null ? store.DefaultPartition : null), roleAssignments, null)
		{
		}

		/// <summary>
		/// Creates a new instance of "PersistentObjectModelHasComments" relationship.
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">Relationship role assignments for the relationship.</param>
		/// <param name="propertyAssignments">Property assignments for the relationship.</param>

		public PersistentObjectModelHasComments(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base((store != null ? store.DefaultPartition : null), roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Creates a new instance of "PersistentObjectModelHasComments" relationship.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">Relationship role assignments for the relationship.</param>

		public PersistentObjectModelHasComments(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// Creates a new instance of "PersistentObjectModelHasComments" relationship.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">Relationship role assignments for the relationship.</param>
		/// <param name="propertyAssignments">Property assignments for the relationship.</param>

		public PersistentObjectModelHasComments(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion // Constructor, domain class Id
		#region Domain Roles
		
		/// <summary>
		/// Domain Role 'PersistentObjectModel'
		/// </summary>
		public static readonly global::System.Guid PersistentObjectModelDomainRoleId = new global::System.Guid(0xbdfbc0e5,0xf95b,0x4193,0xb1,0x91,0x2b,0xfe,0x15,0x0c,0x76,0x8b);
		
		/// <summary>
		/// Return Role instance 'PersistentObjectModel' of this object.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainRoleAttribute(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName="Comments", Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("bdfbc0e5-f95b-4193-b191-2bfe150c768b")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dratenix.Dsl.PersistentObjectModelHasComments/PersistentObjectModel.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.PersistentObjectModelHasComments/PersistentObjectModel.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		public virtual global::dratenix.Dsl.PersistentObjectModel PersistentObjectModel
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				
				// Every Comment has exactly one owning model (multiplicity One), so a comment that
				// is already linked has a non-null player here.
				return (global::dratenix.Dsl.PersistentObjectModel)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, PersistentObjectModelDomainRoleId));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Setting a different model moves the comment's single embedding link to that
				// owner.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, PersistentObjectModelDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Return the <see cref="PersistentObjectModel"/> that holds the specified element via the Comment role.
		/// </summary>
		/// <param name="element">Instance of an element playing the opposite role (<see cref="Comment"/>)</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dratenix.Dsl.PersistentObjectModel GetPersistentObjectModel(global::dratenix.Dsl.Comment element)
		{
			// From the comment's side there is at most one model; the as-cast yields null when the
			// comment has no owner yet.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, CommentDomainRoleId) as global::dratenix.Dsl.PersistentObjectModel;
		}

		/// <summary>
		/// Set the linked element in a many-to-one relationship for an instance of the opposite element 
		/// by specifying the new element that the opposite element is to be associated with. 
		/// <param name="element">Instance of the element on the opposite end of this relationship (<see cref="Comment"/>)</param>
		/// <param name="newPersistentObjectModel">New <see cref="PersistentObjectModel"/> to relate to.</param>
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetPersistentObjectModel(global::dratenix.Dsl.Comment element, global::dratenix.Dsl.PersistentObjectModel newPersistentObjectModel)
		{
			// The single link is replaced rather than added to, which keeps the Comment role at
			// multiplicity One.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, CommentDomainRoleId, newPersistentObjectModel);
		}

		
		/// <summary>
		/// Domain Role 'Comment'
		/// </summary>
		public static readonly global::System.Guid CommentDomainRoleId = new global::System.Guid(0x3cfc38e1,0x1698,0x4157,0xb3,0x1b,0x1a,0x1e,0xe5,0x5a,0x3b,0x21);
		
		/// <summary>
		/// Return Role instance 'Comment' of this object.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainRoleAttribute(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName="PersistentObjectModel", PropagatesDelete=true, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.One)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("3cfc38e1-1698-4157-b31b-1a1ee55a3b21")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dratenix.Dsl.PersistentObjectModelHasComments/Comment.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.PersistentObjectModelHasComments/Comment.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		public virtual global::dratenix.Dsl.Comment Comment
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				
				// The Comment role propagates deletes, so removing this link or its model deletes
				// the comment as well.
				return (global::dratenix.Dsl.Comment)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, CommentDomainRoleId));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Reassigning the comment detaches the previous comment from this model; it is
				// then not owned by it.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, CommentDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Return a LinkedElementCollection&lt;PersistentObjectModelHasComments&gt; wrapping a ReadOnlyCollection holding all elements pointed to by any element via the PersistentObjectModel role.
		/// </summary>
		/// <param name="element">Instance of an element playing the opposite role (<see cref="PersistentObjectModel"/>)</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.Comment> GetComments(global::dratenix.Dsl.PersistentObjectModel element)
		{
			
			// The model side is ZeroMany: a model with no comments yields an empty collection, not
			// null.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.Comment>(element, PersistentObjectModelDomainRoleId);
		}
		#endregion // Domain Roles
		#region Convenience collections getters
		
		/// <summary>
		/// Return a ReadOnlyCollection containing all associated <see cref="PersistentObjectModelHasComments"/> instances 
		/// pointed to by the specified PersistentObjectModel.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<PersistentObjectModelHasComments> GetLinksToComments(global::dratenix.Dsl.PersistentObjectModel persistentObjectModelInstance)
		{
			
			// Each embedded comment contributes exactly one link, so the count here equals the
			// number of the model's comments.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<PersistentObjectModelHasComments>(persistentObjectModelInstance, PersistentObjectModelDomainRoleId);
		}

		/// <summary>
		/// Return the first <see cref="PersistentObjectModelHasComments"/> instance 
		/// pointing to the specified Comment through the Comment role, or null if there is none.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dratenix.Dsl.PersistentObjectModelHasComments GetLinkToPersistentObjectModel(global::dratenix.Dsl.Comment commentInstance)
		{
			// Links are looked up from the comment's side, where the multiplicity permits at most
			// one.
			global::System.Collections.Generic.IList<PersistentObjectModelHasComments> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<PersistentObjectModelHasComments>(commentInstance, CommentDomainRoleId);
			// An unowned comment, for example during creation before its owner is set, has no
			// link, so this case is handled without indexing.
			if (links.Count == 0)
			{
				return null;
			}
			// Taking the first entry is enough because the One multiplicity leaves no second link
			// to choose between.
			return links[0];
		}
		#endregion // Convenience collections getters
		#region Convenience linked element getters
		#endregion // Convenience linked element getters
		#region Convenience link getters
		
		/// <summary>
		/// Return a ReadOnlyCollection containing all associated <see cref="PersistentObjectModelHasComments"/> instances 
		/// that point from the specified <see cref="PersistentObjectModel"/> instance and 
		/// to the specified <see cref="Comment"/> instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<PersistentObjectModelHasComments> GetLinks(global::dratenix.Dsl.PersistentObjectModel source, global::dratenix.Dsl.Comment target)
		{
			// The result is a new list, so changing the model later does not alter the returned
			// collection.
			global::System.Collections.Generic.List<PersistentObjectModelHasComments> retVal = new global::System.Collections.Generic.List<PersistentObjectModelHasComments>();
			global::System.Collections.Generic.IList<PersistentObjectModelHasComments> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<PersistentObjectModelHasComments>(source, PersistentObjectModelDomainRoleId);
			foreach (PersistentObjectModelHasComments link in links)
			{
				 // Calling Equals on target means a null target throws once the model has any
				 // comment.
				 if (target.Equals(link.Comment))
				 { 
						// Embedding gives a comment one owner, so at most one link can match here.
						retVal.Add(link);
				 }
			}
			// An empty collection means the comment does not belong to this model.
			return retVal.AsReadOnly();
		}
		
		/// <summary>
		/// Return the <see cref="PersistentObjectModelHasComments"/> instance that has an 'PersistentObjectModel' from the
		/// specified <see cref="PersistentObjectModel"/> instance and 
		/// to the specified <see cref="Comment"/> instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static PersistentObjectModelHasComments GetLink(global::dratenix.Dsl.PersistentObjectModel source, global::dratenix.Dsl.Comment target)
		{
			// This is the same scan as GetLinks, but it stops at the first match.
			global::System.Collections.Generic.IList<PersistentObjectModelHasComments> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<PersistentObjectModelHasComments>(source, PersistentObjectModelDomainRoleId);
			foreach (PersistentObjectModelHasComments link in links)
			{
				 // Equals is called on target, so a null target throws when the source has links.
				 if (target.Equals(link.Comment))
				 { 
						return link;
				 }
			}
			// Null means this model does not own the comment.
			return null;
		}
		#endregion // Convenience link getters
	}
	#endregion // Domain relationship
}
#pragma warning restore 108, 1591
