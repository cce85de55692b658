#pragma warning disable 219, 162

namespace dorbevo.Modelling.StateDiagrams
{
	#region StateGraphHasComments

	/// <summary>StateGraph has comments.</summary>
	[global::Microsoft.VisualStudio.Modeling.DomainRelationshipAttribute(DomainObjectId = "bc6bdb8e-df30-4765-a3db-f66898c2cca9", IsEmbedding = true)]
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.StateDiagrams.StateGraphHasComments.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.StateDiagrams.StateGraphHasComments.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	public class StateGraphHasComments : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		/// <summary>
		/// Initializes a new instance of <see cref="StateGraphHasComments"/> for a given source and target partition.
		/// </summary>
		/// <param name="source">Source for relationship</param>
		/// <param name="target">Target for relationship</param>
		public StateGraphHasComments(global::dorbevo.Modelling.StateDiagrams.StateGraph source, global::dorbevo.Modelling.StateDiagrams.Comment target)
			:
				base(
					(source != null) ? source.Partition : null,
					new global::Microsoft.VisualStudio.Modeling.RoleAssignment[]{new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments.StateGraphDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments.CommentDomainRoleId, target)},
					null)
		{
		}
		/// <summary>
		/// Initializes a new instance of <see cref="StateGraphHasComments"/> for a specific store and with given
		/// role players.
		/// </summary>
		/// <param name="store">Store where new element is to be created</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public StateGraphHasComments(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this((store != null ? store.DefaultPartition : null), roleAssignments, null)
		{
		}
		/// <summary>
		/// Initializes a new instance of <see cref="StateGraphHasComments"/> for a specific store and with given
		/// role players.
		/// </summary>
		/// <param name="store">Store where new element is to be created</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of property assignments for the new link.</param>
		public StateGraphHasComments(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), roleAssignments, propertyAssignments)
		{
		}
		/// <summary>
		/// Initializes a new instance of <see cref="StateGraphHasComments"/> for a specific partition and with given
		/// role players.
		/// </summary>
		/// <param name="partition">A partition in which to create this instance.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public StateGraphHasComments(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}
		/// <summary>
		/// Initializes a new instance of <see cref="StateGraphHasComments"/> for a specific partition and with given
		/// role players.
		/// </summary>
		/// <param name="partition">A partition in which to create this instance.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of property assignments for the new link.</param>
		public StateGraphHasComments(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		/// <summary>
		/// DomainClass id for StateGraphHasComments.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xbc6bdb8e, 0xdf30, 0x4765, 0xa3, 0xdb, 0xf6, 0x68, 0x98, 0xc2, 0xcc, 0xa9);


		#region StateGraph domain role

		/// <summary>
		/// DomainRole StateGraph. StateGraphHasComments domain relationship implements mStateGraph domain role.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("c9e76d17-bb0a-45e9-9673-8883fb007197")]
		[global::Microsoft.VisualStudio.Modeling.DomainRoleAttribute(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName = "Comments", PropertyDisplayNameKey = "dorbevo.Modelling.StateDiagrams.StateGraphHasComments/StateGraph.PropertyDisplayName", Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.StateDiagrams.StateGraphHasComments/StateGraph.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.StateDiagrams.StateGraphHasComments/StateGraph.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.StateDiagrams.StateGraph StateGraph
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The role player is read from the store on every call rather than cached, so it
				// reflects any earlier reconnection of this link.
				return (global::dorbevo.Modelling.StateDiagrams.StateGraph)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments.StateGraphDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Assigning a new StateGraph moves this existing link to that graph instead of
				// creating a new one; the Comment end is left unchanged.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments.StateGraphDomainRoleId, value);
			}
		}

		/// <summary>
		/// StateGraph domain role id.
		/// Searches for a role in an element to retrieve the value of a related model element.
		/// </summary>
		public static readonly global::System.Guid StateGraphDomainRoleId = new global::System.Guid(0xc9e76d17, 0xbb0a, 0x45e9, 0x96, 0x73, 0x88, 0x83, 0xfb, 0x00, 0x71, 0x97);

		/// <summary>
		/// Accessor that obtains the linked element for the StateGraph.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.StateDiagrams.StateGraph GetStateGraph(global::dorbevo.Modelling.StateDiagrams.Comment element)
		{
			// The lookup passes the role that the comment plays, not the graph's role, because
			// navigation starts from the element given and follows the link to its opposite end.
			// The result is null when the comment has no owning graph yet, for example before it
			// is attached to a diagram.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments.CommentDomainRoleId) as global::dorbevo.Modelling.StateDiagrams.StateGraph;
		}

		/// <summary>
		/// Sets the linked element that element has for the StateGraph.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetStateGraph(global::dorbevo.Modelling.StateDiagrams.Comment element, global::dorbevo.Modelling.StateDiagrams.StateGraph newStateGraph)
		{
			// This replaces the comment's single owning link, because the comment end of this
			// relationship allows exactly one owner. It is keyed on the comment's own role for the
			// same reason as the getter above.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments.CommentDomainRoleId, newStateGraph);
		}
		#endregion
		#region Comment domain role

		/// <summary>
		/// DomainRole Comment. StateGraphHasComments domain relationship implements mComment domain role.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("ce2e3cce-3d71-4730-9936-e2669ca3aadd")]
		[global::Microsoft.VisualStudio.Modeling.DomainRoleAttribute(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropagatesDelete = true, PropertyName = "StateGraph", PropertyDisplayNameKey = "dorbevo.Modelling.StateDiagrams.StateGraphHasComments/Comment.PropertyDisplayName", Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.One)]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.StateDiagrams.StateGraphHasComments/Comment.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.StateDiagrams.StateGraphHasComments/Comment.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.StateDiagrams.Comment Comment
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This is the comment end of the embedding. Deleting the owning graph also deletes
				// the comment, because the comment role propagates deletion.
				return (global::dorbevo.Modelling.StateDiagrams.Comment)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments.CommentDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Re-pointing the link to another comment leaves the old comment without an owner
				// until it is linked again, because ownership exists only through this link.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments.CommentDomainRoleId, value);
			}
		}

		/// <summary>
		/// Comment domain role id.
		/// </summary>
		public static readonly global::System.Guid CommentDomainRoleId = new global::System.Guid(0xce2e3cce, 0x3d71, 0x4730, 0x99, 0x36, 0xe2, 0x66, 0x9c, 0xa3, 0xaa, 0xdd);

		/// <summary>
		/// Accessor that obtains the linked elements of type <see cref="Comment"/> for the StateGraph.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.StateDiagrams.Comment> GetComments(global::dorbevo.Modelling.StateDiagrams.StateGraph element)
		{
			// A new collection is built on each call over the graph's side of the link. Adding to
			// it creates an embedding link and removing from it deletes that link; nothing is
			// stored here.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.StateDiagrams.Comment>(element, global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments.StateGraphDomainRoleId);
		}

		/// <summary>
		/// Searches backwards from element to StateGraph. All targetInstances are elements that this instance points to.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments> GetLinksToComments(global::dorbevo.Modelling.StateDiagrams.StateGraph stateGraphInstance)
		{
			// The result is a read-only snapshot of the links found at call time. Links added or
			// removed later do not show up in it.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments>(stateGraphInstance, global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments.StateGraphDomainRoleId);
		}

		/// <summary>
		/// Searches forwards from the instance passed in. There is only one link for StateGraph for each commentInstance.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments GetLinkToStateGraph(global::dorbevo.Modelling.StateDiagrams.Comment commentInstance)
		{
			// The comment role has multiplicity One, so the store holds at most one such link for
			// a given comment.
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments>(commentInstance, global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments.CommentDomainRoleId);
			// The result is null instead of an exception when the comment is not yet embedded;
			// callers must check for that case.
			return (links.Count > 0) ? links[0] : null;	
		}

		#endregion

		#region ---- Convenience Methods ----

		/// <summary>
		/// Find all instances of type StateGraphHasComments where the source and target elements
		/// have particular roles.
		/// </summary>
		/// <param name="source">
		/// Source instance.
		/// Of class type <see cref="!:global::dorbevo.Modelling.StateDiagrams.StateGraph"/>.
		/// </param>
		/// <param name="target">
		/// Target instance.
		/// Of class type <see cref="!:global::dorbevo.Modelling.StateDiagrams.Comment"/>.
		/// </param>
		/// <returns>A collection of instances that match the source and target constraints as defined by the domain model.</returns>
		/// <remarks>
		/// Source constraints are sensitive to the declared type of the source instance (determining the valid role, from source to
		/// target, that the instance can play), not the runtime type.
		/// </remarks>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<StateGraphHasComments> GetLinks(global::dorbevo.Modelling.StateDiagrams.StateGraph source, global::dorbevo.Modelling.StateDiagrams.Comment target)
		{
			// The matches are collected into a new list, so the returned collection does not
			// change when links are added or removed later.
			global::System.Collections.Generic.List<StateGraphHasComments> linksCol = new global::System.Collections.Generic.List<StateGraphHasComments>();
			// The search runs only over the links leaving the source graph. A comment that is
			// owned by another graph gives an empty result, not an error.
			global::System.Collections.Generic.IList<StateGraphHasComments> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<StateGraphHasComments>(source, global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments.StateGraphDomainRoleId);
			foreach (StateGraphHasComments link in links)
			{
				// The target is the receiver of Equals, so a null target throws as soon as the
				// source has one link; when the source has none, a null target returns an empty
				// collection. A comment has only one owner, so this loop yields at most one match.
				if (target.Equals(link.Comment))
				{
					linksCol.Add(link);
				}
			}
			// The result is empty, never null, when nothing matches.
			return linksCol.AsReadOnly();
		}

		/// <summary>
		/// Find an instance of type StateGraphHasComments where the source and target elements
		/// have particular roles.
		/// </summary>
		/// <param name="source">
		/// Source instance.
		/// Of class type <see cref="!:global::dorbevo.Modelling.StateDiagrams.StateGraph"/>.
		/// </param>
		/// <param name="target">
		/// Target instance.
		/// Of class type <see cref="!:global::dorbevo.Modelling.StateDiagrams.Comment"/>.
		/// </param>
		/// <returns>
		/// Instance (if found) that match the source and target constraints as defined by the domain model, or <see langword="null"/> if
		/// a link not found for the source and target specified.
		/// </returns>
		/// <remarks>
		/// Source constraints are sensitive to the declared type of the source instance (determining the valid role, from source to
		/// target, that the instance can play), not the runtime type.
		/// </remarks>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments GetLink(global::dorbevo.Modelling.StateDiagrams.StateGraph source, global::dorbevo.Modelling.StateDiagrams.Comment target)
		{
			// This uses the same search as GetLinks, but it stops at the first match in the order
			// in which the store returns the source's links.
			global::System.Collections.Generic.IList<StateGraphHasComments> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<StateGraphHasComments>(source, global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments.StateGraphDomainRoleId);
			foreach (StateGraphHasComments link in links)
			{
				// A null target throws here as in GetLinks, but only when the source has at least
				// one link.
				if (target.Equals(link.Comment))
				{
					return link;
				}
			}
			// Null means that the graph does not own this comment. It does not mean that the
			// comment is unowned.
			return null;
		}
		#endregion
	}
	#endregion
	#region CommentReferencesSubjects

	/// <summary>Reference from an comment to a FlowElement</summary>
	[global::Microsoft.VisualStudio.Modeling.DomainRelationshipAttribute(DomainObjectId = "f4e741cd-da2a-4895-8964-b1b880152b85")]
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	public class CommentReferencesSubjects : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		/// <summary>
		/// Initializes a new instance of <see cref="CommentReferencesSubjects"/> for a given source and target partition.
		/// </summary>
		/// <param name="source">Source for relationship</param>
		/// <param name="target">Target for relationship</param>
		public CommentReferencesSubjects(global::dorbevo.Modelling.StateDiagrams.Comment source, global::dorbevo.Modelling.StateDiagrams.FlowElement target)
			:
				base(
					(source != null) ? source.Partition : null,
					new global::Microsoft.VisualStudio.Modeling.RoleAssignment[]{new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects.CommentDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects.SubjectDomainRoleId, target)},
					null)
		{
		}
		/// <summary>
		/// Initializes a new instance of <see cref="CommentReferencesSubjects"/> for a specific store and with given
		/// role players.
		/// </summary>
		/// <param name="store">Store where new element is to be created</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public CommentReferencesSubjects(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this((store != null ? store.DefaultPartition : null), roleAssignments, null)
		{
		}
		/// <summary>
		/// Initializes a new instance of <see cref="CommentReferencesSubjects"/> for a specific store and with given
		/// role players.
		/// </summary>
		/// <param name="store">Store where new element is to be created</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of property assignments for the new link.</param>
		public CommentReferencesSubjects(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), roleAssignments, propertyAssignments)
		{
		}
		/// <summary>
		/// Initializes a new instance of <see cref="CommentReferencesSubjects"/> for a specific partition and with given
		/// role players.
		/// </summary>
		/// <param name="partition">A partition in which to create this instance.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public CommentReferencesSubjects(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}
		/// <summary>
		/// Initializes a new instance of <see cref="CommentReferencesSubjects"/> for a specific partition and with given
		/// role players.
		/// </summary>
		/// <param name="partition">A partition in which to create this instance.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of property assignments for the new link.</param>
		public CommentReferencesSubjects(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		/// <summary>
		/// DomainClass id for CommentReferencesSubjects.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xf4e741cd, 0xda2a, 0x4895, 0x89, 0x64, 0xb1, 0xb8, 0x80, 0x15, 0x2b, 0x85);


		#region Comment domain role

		/// <summary>
		/// DomainRole Comment. CommentReferencesSubjects domain relationship implements mComment domain role.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("f6167383-ce3a-4892-8ca2-82dbdc42f66c")]
		[global::Microsoft.VisualStudio.Modeling.DomainRoleAttribute(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName = "Subjects", PropertyDisplayNameKey = "dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects/Comment.PropertyDisplayName", Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects/Comment.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects/Comment.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.StateDiagrams.Comment Comment
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This is the source end of a reference link. Neither end propagates deletion, so
				// deleting the link or a subject leaves the comment itself in place.
				return (global::dorbevo.Modelling.StateDiagrams.Comment)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects.CommentDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Moving the link to another comment carries the reference with it; the subject
				// end is unchanged.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects.CommentDomainRoleId, value);
			}
		}

		/// <summary>
		/// Comment domain role id.
		/// Searches for a role in an element to retrieve the value of a related model element.
		/// </summary>
		public static readonly global::System.Guid CommentDomainRoleId = new global::System.Guid(0xf6167383, 0xce3a, 0x4892, 0x8c, 0xa2, 0x82, 0xdb, 0xdc, 0x42, 0xf6, 0x6c);

		/// <summary>
		/// Accessor that obtains the linked elements of type <see cref="FlowElement"/> for the Comment.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.StateDiagrams.FlowElement> GetSubjects(global::dorbevo.Modelling.StateDiagrams.Comment element)
		{
			// Both ends of this relationship are ZeroMany, so one comment can reference any number
			// of flow elements. The collection is a live view that is built again on every call.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.StateDiagrams.FlowElement>(element, global::dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects.CommentDomainRoleId);
		}

		/// <summary>
		/// Searches backwards from element to Comment. All targetInstances are elements that this instance points to.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects> GetLinksToSubjects(global::dorbevo.Modelling.StateDiagrams.Comment commentInstance)
		{
			// This returns every reference link that leaves the comment, as a snapshot taken at
			// call time.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects>(commentInstance, global::dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects.CommentDomainRoleId);
		}

		#endregion
		#region Subject domain role

		/// <summary>
		/// DomainRole Subject. CommentReferencesSubjects domain relationship implements mSubject domain role.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("d0ae377c-55c7-4ad5-a264-de1110c8abf2")]
		[global::Microsoft.VisualStudio.Modeling.DomainRoleAttribute(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName = "Comments", PropertyDisplayNameKey = "dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects/Subject.PropertyDisplayName", Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects/Subject.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects/Subject.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.StateDiagrams.FlowElement Subject
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The subject is typed as FlowElement, so any subclass of it can be referenced.
				// The cast fails only if the store holds a role player of another type.
				return (global::dorbevo.Modelling.StateDiagrams.FlowElement)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects.SubjectDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Re-pointing the subject keeps the link's identity, so anything that holds this
				// link now sees the new subject.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects.SubjectDomainRoleId, value);
			}
		}

		/// <summary>
		/// Subject domain role id.
		/// Searches for a role in an element to retrieve the value of a related model element.
		/// </summary>
		public static readonly global::System.Guid SubjectDomainRoleId = new global::System.Guid(0xd0ae377c, 0x55c7, 0x4ad5, 0xa2, 0x64, 0xde, 0x11, 0x10, 0xc8, 0xab, 0xf2);

		/// <summary>
		/// Accessor that obtains the linked elements of type <see cref="Comment"/> for the Subject.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.StateDiagrams.Comment> GetComments(global::dorbevo.Modelling.StateDiagrams.FlowElement element)
		{
			// This navigates from the subject's side, so it lists every comment that points at
			// this flow element. That can be many, because the subject role is also ZeroMany.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.StateDiagrams.Comment>(element, global::dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects.SubjectDomainRoleId);
		}

		/// <summary>
		/// Searches backwards from element to Subject. All targetInstances are elements that this instance points to.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects> GetLinksToComments(global::dorbevo.Modelling.StateDiagrams.FlowElement subjectInstance)
		{
			// This lists all reference links that arrive at the flow element, which is useful for
			// removing them before the element is changed.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects>(subjectInstance, global::dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects.SubjectDomainRoleId);
		}

		#endregion

		#region ---- Convenience Methods ----

		/// <summary>
		/// Find all instances of type CommentReferencesSubjects where the source and target elements
		/// have particular roles.
		/// </summary>
		/// <param name="source">
		/// Source instance.
		/// Of class type <see cref="!:Comment"/>.
		/// </param>
		/// <param name="target">
		/// Target instance.
		/// Of class type <see cref="!:FlowElement"/>.
		/// </param>
		/// <returns>A collection of instances that match the source and target constraints as defined by the domain model.</returns>
		/// <remarks>
		/// Source constraints are sensitive to the declared type of the source instance (determining the valid role, from source to
		/// target, that the instance can play), not the runtime type.
		/// </remarks>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<CommentReferencesSubjects> GetLinks(global::dorbevo.Modelling.StateDiagrams.Comment source, global::dorbevo.Modelling.StateDiagrams.FlowElement target)
		{
			// The matches go into a new list, so the returned collection is a fixed snapshot.
			global::System.Collections.Generic.List<CommentReferencesSubjects> linksCol = new global::System.Collections.Generic.List<CommentReferencesSubjects>();
			// The search is over the comment's outgoing references only. Unlike the embedding
			// relationships, more than one link between the same pair is not ruled out by
			// multiplicity here, which is why a collection is returned.
			global::System.Collections.Generic.IList<CommentReferencesSubjects> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<CommentReferencesSubjects>(source, global::dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects.CommentDomainRoleId);
			foreach (CommentReferencesSubjects link in links)
			{
				// A null target throws only when the comment has references. With none, the result
				// is simply empty.
				if (target.Equals(link.Subject))
				{
					linksCol.Add(link);
				}
			}
			// The result is empty, never null, when the comment does not reference the target.
			return linksCol.AsReadOnly();
		}

		/// <summary>
		/// Find an instance of type CommentReferencesSubjects where the source and target elements
		/// have particular roles.
		/// </summary>
		/// <param name="source">
		/// Source instance.
		/// Of class type <see cref="!:Comment"/>.
		/// </param>
		/// <param name="target">
		/// Target instance.
		/// Of class type <see cref="!:FlowElement"/>.
		/// </param>
		/// <returns>
		/// Instance (if found) that match the source and target constraints as defined by the domain model, or <see langword="null"/> if
		/// a link not found for the source and target specified.
		/// </returns>
		/// <remarks>
		/// Source constraints are sensitive to the declared type of the source instance (determining the valid role, from source to
		/// target, that the instance can play), not the runtime type.
		/// </remarks>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects GetLink(global::dorbevo.Modelling.StateDiagrams.Comment source, global::dorbevo.Modelling.StateDiagrams.FlowElement target)
		{
			// This returns only the first matching reference in store order. Use GetLinks when
			// every link between the pair is needed.
			global::System.Collections.Generic.IList<CommentReferencesSubjects> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<CommentReferencesSubjects>(source, global::dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects.CommentDomainRoleId);
			foreach (CommentReferencesSubjects link in links)
			{
				// The target is the receiver of Equals, so a null target throws when the source
				// has links.
				if (target.Equals(link.Subject))
				{
					return link;
				}
			}
			// Null means the comment does not reference this element.
			return null;
		}
		#endregion
	}
	#endregion
	#region StateGraphHasFlowElements

	/// <summary>StateGraph has flow elements.</summary>
	[global::Microsoft.VisualStudio.Modeling.DomainRelationshipAttribute(DomainObjectId = "d280ea7e-0109-4aae-8aff-5ef4f97669be", IsEmbedding = true)]
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	public class StateGraphHasFlowElements : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		/// <summary>
		/// Initializes a new instance of <see cref="StateGraphHasFlowElements"/> for a given source and target partition.
		/// </summary>
		/// <param name="source">Source for relationship</param>
		/// <param name="target">Target for relationship</param>
		public StateGraphHasFlowElements(global::dorbevo.Modelling.StateDiagrams.StateGraph source, global::dorbevo.Modelling.StateDiagrams.FlowElement target)
			:
				base(
					(source != null) ? source.Partition : null,
					new global::Microsoft.VisualStudio.Modeling.RoleAssignment[]{new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements.StateGraphDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements.FlowElementDomainRoleId, target)},
					null)
		{
		}
		/// <summary>
		/// Initializes a new instance of <see cref="StateGraphHasFlowElements"/> for a specific store and with given
		/// role players.
		/// </summary>
		/// <param name="store">Store where new element is to be created</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public StateGraphHasFlowElements(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this((store != null ? store.DefaultPartition : null), roleAssignments, null)
		{
		}
		/// <summary>
		/// Initializes a new instance of <see cref="StateGraphHasFlowElements"/> for a specific store and with given
		/// role players.
		/// </summary>
		/// <param name="store">Store where new element is to be created</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of property assignments for the new link.</param>
		public StateGraphHasFlowElements(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), roleAssignments, propertyAssignments)
		{
		}
		/// <summary>
		/// Initializes a new instance of <see cref="StateGraphHasFlowElements"/> for a specific partition and with given
		/// role players.
		/// </summary>
		/// <param name="partition">A partition in which to create this instance.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public StateGraphHasFlowElements(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}
		/// <summary>
		/// Initializes a new instance of <see cref="StateGraphHasFlowElements"/> for a specific partition and with given
		/// role players.
		/// </summary>
		/// <param name="partition">A partition in which to create this instance.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of property assignments for the new link.</param>
		public StateGraphHasFlowElements(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		/// <summary>
		/// DomainClass id for StateGraphHasFlowElements.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xd280ea7e, 0x0109, 0x4aae, 0x8a, 0xff, 0x5e, 0xf4, 0xf9, 0x76, 0x69, 0xbe);


		#region StateGraph domain role

		/// <summary>
		/// DomainRole StateGraph. StateGraphHasFlowElements domain relationship implements mStateGraph domain role.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("ff604c8a-2679-4490-a42f-12035c61d011")]
		[global::Microsoft.VisualStudio.Modeling.DomainRoleAttribute(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName = "FlowElements", PropertyDisplayNameKey = "dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements/StateGraph.PropertyDisplayName", Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements/StateGraph.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements/StateGraph.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.StateDiagrams.StateGraph StateGraph
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The owning graph is read from the link's own role player and is never cached.
				return (global::dorbevo.Modelling.StateDiagrams.StateGraph)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements.StateGraphDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Reassigning the graph moves the flow element, by this same link, into another
				// graph.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements.StateGraphDomainRoleId, value);
			}
		}

		/// <summary>
		/// StateGraph domain role id.
		/// Searches for a role in an element to retrieve the value of a related model element.
		/// </summary>
		public static readonly global::System.Guid StateGraphDomainRoleId = new global::System.Guid(0xff604c8a, 0x2679, 0x4490, 0xa4, 0x2f, 0x12, 0x03, 0x5c, 0x61, 0xd0, 0x11);

		/// <summary>
		/// Accessor that obtains the linked element for the StateGraph.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.StateDiagrams.StateGraph GetStateGraph(global::dorbevo.Modelling.StateDiagrams.FlowElement element)
		{
			// As with comments, navigation uses the flow element's own role id to reach the owning
			// graph. The result is null while the element is not embedded.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements.FlowElementDomainRoleId) as global::dorbevo.Modelling.StateDiagrams.StateGraph;
		}

		/// <summary>
		/// Sets the linked element that element has for the StateGraph.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetStateGraph(global::dorbevo.Modelling.StateDiagrams.FlowElement element, global::dorbevo.Modelling.StateDiagrams.StateGraph newStateGraph)
		{
			// This replaces the flow element's single owning link, because its role allows exactly
			// one graph.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements.FlowElementDomainRoleId, newStateGraph);
		}
		#endregion
		#region FlowElement domain role

		/// <summary>
		/// DomainRole FlowElement. StateGraphHasFlowElements domain relationship implements mFlowElement domain role.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("049163f5-462a-4157-bc4f-23452de7d3a0")]
		[global::Microsoft.VisualStudio.Modeling.DomainRoleAttribute(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropagatesCopy = true, PropagatesDelete = true, PropertyName = "StateGraph", PropertyDisplayNameKey = "dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements/FlowElement.PropertyDisplayName", Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.One)]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements/FlowElement.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements/FlowElement.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.StateDiagrams.FlowElement FlowElement
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This is the flow element end. It propagates both delete and copy, so deleting
				// the graph removes its flow elements, and copying the graph carries them along
				// with it.
				return (global::dorbevo.Modelling.StateDiagrams.FlowElement)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements.FlowElementDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Re-pointing to another flow element leaves the old one without an owner until it
				// is linked again.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements.FlowElementDomainRoleId, value);
			}
		}

		/// <summary>
		/// FlowElement domain role id.
		/// </summary>
		public static readonly global::System.Guid FlowElementDomainRoleId = new global::System.Guid(0x049163f5, 0x462a, 0x4157, 0xbc, 0x4f, 0x23, 0x45, 0x2d, 0xe7, 0xd3, 0xa0);

		/// <summary>
		/// Accessor that obtains the linked elements of type <see cref="FlowElement"/> for the StateGraph.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.StateDiagrams.FlowElement> GetFlowElements(global::dorbevo.Modelling.StateDiagrams.StateGraph element)
		{
			// This is a live collection over the graph's embedded flow elements. Adding to it
			// creates an embedding link, and removing from it deletes that link.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.StateDiagrams.FlowElement>(element, global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements.StateGraphDomainRoleId);
		}

		/// <summary>
		/// Searches backwards from element to StateGraph. All targetInstances are elements that this instance points to.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements> GetLinksToFlowElements(global::dorbevo.Modelling.StateDiagrams.StateGraph stateGraphInstance)
		{
			// This is a snapshot of the embedding links at call time, in the order the store
			// returns them.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements>(stateGraphInstance, global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements.StateGraphDomainRoleId);
		}

		/// <summary>
		/// Searches forwards from the instance passed in. There is only one link for StateGraph for each flowElementInstance.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements GetLinkToStateGraph(global::dorbevo.Modelling.StateDiagrams.FlowElement flowElementInstance)
		{
			// The FlowElement role has multiplicity One, so the store holds at most one owning
			// link for each flow element.
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements>(flowElementInstance, global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements.FlowElementDomainRoleId);
			// The result is null rather than an exception for an element that is not yet embedded.
			return (links.Count > 0) ? links[0] : null;	
		}

		#endregion

		#region ---- Convenience Methods ----

		/// <summary>
		/// Find all instances of type StateGraphHasFlowElements where the source and target elements
		/// have particular roles.
		/// </summary>
		/// <param name="source">
		/// Source instance.
		/// Of class type <see cref="!:global::dorbevo.Modelling.StateDiagrams.StateGraph"/>.
		/// </param>
		/// <param name="target">
		/// Target instance.
		/// Of class type <see cref="!:global::dorbevo.Modelling.StateDiagrams.FlowElement"/>.
		/// </param>
		/// <returns>A collection of instances that match the source and target constraints as defined by the domain model.</returns>
		/// <remarks>
		/// Source constraints are sensitive to the declared type of the source instance (determining the valid role, from source to
		/// target, that the instance can play), not the runtime type.
		/// </remarks>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<StateGraphHasFlowElements> GetLinks(global::dorbevo.Modelling.StateDiagrams.StateGraph source, global::dorbevo.Modelling.StateDiagrams.FlowElement target)
		{
			// A new list holds the matches, so later changes to the model do not alter the result.
			global::System.Collections.Generic.List<StateGraphHasFlowElements> linksCol = new global::System.Collections.Generic.List<StateGraphHasFlowElements>();
			// Only links leaving the source graph are searched. An element owned by another graph
			// yields an empty collection.
			global::System.Collections.Generic.IList<StateGraphHasFlowElements> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<StateGraphHasFlowElements>(source, global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements.StateGraphDomainRoleId);
			foreach (StateGraphHasFlowElements link in links)
			{
				// Because of the single owner, this loop yields at most one match. A null target
				// throws here once the graph has any flow element.
				if (target.Equals(link.FlowElement))
				{
					linksCol.Add(link);
				}
			}
			// The result is empty, never null, when there is no match.
			return linksCol.AsReadOnly();
		}

		/// <summary>
		/// Find an instance of type StateGraphHasFlowElements where the source and target elements
		/// have particular roles.
		/// </summary>
		/// <param name="source">
		/// Source instance.
		/// Of class type <see cref="!:global::dorbevo.Modelling.StateDiagrams.StateGraph"/>.
		/// </param>
		/// <param name="target">
		/// Target instance.
		/// Of class type <see cref="!:global::dorbevo.Modelling.StateDiagrams.FlowElement"/>.
		/// </param>
		/// <returns>
		/// Instance (if found) that match the source and target constraints as defined by the domain model, or <see langword="null"/> if
		/// a link not found for the source and target specified.
		/// </returns>
		/// <remarks>
		/// Source constraints are sensitive to the declared type of the source instance (determining the valid role, from source to
		/// target, that the instance can play), not the runtime type.
		/// </remarks>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements GetLink(global::dorbevo.Modelling.StateDiagrams.StateGraph source, global::dorbevo.Modelling.StateDiagrams.FlowElement target)
		{
			// This uses the same scan as GetLinks but returns on the first hit.
			global::System.Collections.Generic.IList<StateGraphHasFlowElements> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<StateGraphHasFlowElements>(source, global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements.StateGraphDomainRoleId);
			foreach (StateGraphHasFlowElements link in links)
			{
				// A null target throws when the graph has flow elements and returns null when it
				// has none.
				if (target.Equals(link.FlowElement))
				{
					return link;
				}
			}
			// Null means that this graph does not own the element. It may still be owned by a
			// different graph.
			return null;
		}
		#endregion
	}
	#endregion
}
