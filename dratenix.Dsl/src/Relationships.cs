/*
 * Defines two domain relationships for a Visual Studio DSL Tools model, each an ElementLink with a
 * source end and a target end. The first is a reference from Comment to PersistentObjectBase, with
 * ZeroMany on both roles. The second is an embedding in which a PersistentObjectModel owns
 * PersistentObjects. Each end has a static role GUID, and the typed constructor, role properties
 * and static helpers all find links in the store through those ids, so each id field must keep the
 * same value as its DomainObjectId attribute. Instance properties read or re-point one end of a
 * link, collection wrappers give the elements at the opposite end, and the GetLinks-style helpers
 * return the link objects themselves.
 */
namespace dratenix.Dsl
{
	#region CommentsReferencePersistentObjectBases

	/// <summary>
	/// Comments reference any number of PersistentObjectBases.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainRelationship]
	[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("cc92381d-0916-423e-a4d9-82bc00f95b0d")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dratenix.Dsl.CommentsReferencePersistentObjectBases.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dratenix.Dsl.CommentsReferencePersistentObjectBases.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[System.CLSCompliant(true)]
	public class CommentsReferencePersistentObjectBases : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor
		/// <summary>
		/// CommentsReferencePersistentObjectBases domain relationship constructor.
		/// </summary>
		public CommentsReferencePersistentObjectBases(global::dratenix.Dsl.Comment source, global::dratenix.Dsl.PersistentObjectBase target)
			: base((source != null) ? source.Partition : null,
				new global::Microsoft.VisualStudio.Modeling.RoleAssignment[]{ new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::dratenix.Dsl.CommentsReferencePersistentObjectBases.MyCommentDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::dratenix.Dsl.CommentsReferencePersistentObjectBases.SubjectDomainRoleId, target)},
				null)
		{
		}
		/// <summary>
		/// CommentsReferencePersistentObjectBases domain relationship constructor.
		/// </summary>
		public CommentsReferencePersistentObjectBases(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base((store != null) ? store.DefaultPartition : null,
				roleAssignments,
				null)
		{
		}
		/// <summary>
		/// CommentsReferencePersistentObjectBases domain relationship constructor.
		/// </summary>
		public CommentsReferencePersistentObjectBases(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base((store != null) ? store.DefaultPartition : null,
				roleAssignments,
				propertyAssignments)
		{
		}
		/// <summary>
		/// CommentsReferencePersistentObjectBases domain relationship constructor.
		/// </summary>
		public CommentsReferencePersistentObjectBases(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base(partition,
				roleAssignments,
				null)
		{
		}
		/// <summary>
		/// CommentsReferencePersistentObjectBases domain relationship constructor.
		/// </summary>
		public CommentsReferencePersistentObjectBases(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition,
				roleAssignments,
				propertyAssignments)
		{
		}
		#endregion
		#region Domain Properties


		#region DomainClass ID static field and accessor.

		/// <summary>
		/// DomainClass ID for CommentsReferencePersistentObjectBases.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0xcc92381d, 0x0916, 0x423e, 0xa4, 0xd9, 0x82, 0xbc, 0x00, 0xf9, 0x5b, 0x0d);

		#endregion

		/// <summary>
		/// DomainRole MyComment (RoleGuid: f4d1975d-49d8-4a17-9a50-b98775a2884f) Source property
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("f4d1975d-49d8-4a17-9a50-b98775a2884f")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany, PropertyName="Subjects")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dratenix.Dsl.CommentsReferencePersistentObjectBases/MyComment.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dratenix.Dsl.CommentsReferencePersistentObjectBases/MyComment.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		public virtual global::dratenix.Dsl.Comment MyComment
		{
			// Reads the Comment at this link's source end by asking DomainRoleInfo for the player
			// of the MyComment role. The explicit cast throws if that player is some other kind of
			// element.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return (global::dratenix.Dsl.Comment) (global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::dratenix.Dsl.CommentsReferencePersistentObjectBases.MyCommentDomainRoleId));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Re-points this existing link to a different Comment rather than creating a new
				// link, so the link object and its Subject end stay the same. Like any change to
				// the modeling store, this needs an open transaction.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::dratenix.Dsl.CommentsReferencePersistentObjectBases.MyCommentDomainRoleId, value);
			}
		}
		/// <summary>
		/// Collection wrapper for Source role (MyComment) instances in CommentsReferencePersistentObjectBases relationships.
		/// </summary>
		/// <param name="element">Target role player</param>
		/// <returns>LinkedElementCollection containing the opposite role players in CommentsReferencePersistentObjectBases relationships.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.Comment> GetMyComments(global::dratenix.Dsl.PersistentObjectBase element)
		{
			// The collection is built from the Subject role because the element passed in plays
			// that role. It yields the elements at the opposite (MyComment) end, so a
			// PersistentObjectBase referenced by two Comments gives a collection of those two
			// Comments.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.Comment>(element, global::dratenix.Dsl.CommentsReferencePersistentObjectBases.SubjectDomainRoleId);
		}

		/// <summary>
		/// DomainRole Subject (RoleGuid: a6ebe205-de7b-4b7d-b8fd-7be73d5e35e8) Target property
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("a6ebe205-de7b-4b7d-b8fd-7be73d5e35e8")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany, PropertyName="MyComments")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dratenix.Dsl.CommentsReferencePersistentObjectBases/Subject.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dratenix.Dsl.CommentsReferencePersistentObjectBases/Subject.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		public virtual global::dratenix.Dsl.PersistentObjectBase Subject
		{
			// Same pattern as MyComment, but for the target end: reads the PersistentObjectBase
			// held in the Subject role of this link.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return (global::dratenix.Dsl.PersistentObjectBase) (global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::dratenix.Dsl.CommentsReferencePersistentObjectBases.SubjectDomainRoleId));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Moving the Subject end keeps both the Comment end and the link itself, so anyone
				// holding this link sees the new target afterwards.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::dratenix.Dsl.CommentsReferencePersistentObjectBases.SubjectDomainRoleId, value);
			}
		}
		/// <summary>
		/// Collection wrapper for Target role (Subject) instances in CommentsReferencePersistentObjectBases relationships.
		/// </summary>
		/// <param name="element">Source role player</param>
		/// <returns>LinkedElementCollection containing the opposite role players in CommentsReferencePersistentObjectBases relationships.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.PersistentObjectBase> GetSubjects(global::dratenix.Dsl.Comment element)
		{
			// Mirror of GetMyComments: the Comment plays the MyComment role, so a collection built
			// from that role lists the PersistentObjectBases it refers to. A Comment with no links
			// gives an empty collection.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.PersistentObjectBase>(element, global::dratenix.Dsl.CommentsReferencePersistentObjectBases.MyCommentDomainRoleId);
		}

		/// <summary>
		/// DomainRole MyComment target GetLinks static method
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dratenix.Dsl.CommentsReferencePersistentObjectBases> GetLinksToSubjects(global::dratenix.Dsl.Comment myCommentInstance)
		{
			// Returns the link objects rather than the PersistentObjectBases at their ends, so a
			// caller can inspect or delete one particular reference without touching the elements
			// it joins.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dratenix.Dsl.CommentsReferencePersistentObjectBases>(myCommentInstance, global::dratenix.Dsl.CommentsReferencePersistentObjectBases.MyCommentDomainRoleId);
		}
		/// <summary>
		/// DomainRole Subject source GetLinks static method
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dratenix.Dsl.CommentsReferencePersistentObjectBases> GetLinksToMyComments(global::dratenix.Dsl.PersistentObjectBase subjectInstance)
		{
			// Counterpart of GetLinksToSubjects, queried from the target side: each returned link
			// has this element in its Subject role and some Comment in its MyComment role.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dratenix.Dsl.CommentsReferencePersistentObjectBases>(subjectInstance, global::dratenix.Dsl.CommentsReferencePersistentObjectBases.SubjectDomainRoleId);
		}
		/// <summary>
		/// CommentsReferencePersistentObjectBases GetLinks(source) static method
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dratenix.Dsl.CommentsReferencePersistentObjectBases> GetLinks(global::dratenix.Dsl.Comment source, global::dratenix.Dsl.PersistentObjectBase target)
		{
			// Matches are gathered in a separate list, so the store's link list is only read and
			// never altered while it is filtered.
			global::System.Collections.Generic.List<global::dratenix.Dsl.CommentsReferencePersistentObjectBases> filteredList = new global::System.Collections.Generic.List<global::dratenix.Dsl.CommentsReferencePersistentObjectBases>();
			// Starts from the source's links only, so the work grows with the number of Subjects
			// this Comment has, not with how many Comments the target has.
			global::System.Collections.Generic.IList<global::dratenix.Dsl.CommentsReferencePersistentObjectBases> list = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dratenix.Dsl.CommentsReferencePersistentObjectBases>(source, global::dratenix.Dsl.CommentsReferencePersistentObjectBases.MyCommentDomainRoleId);
			// The list comes from the store in its own link order, and the result keeps that
			// order.
			foreach (global::dratenix.Dsl.CommentsReferencePersistentObjectBases elementLink in list)
			{
				// Equals is called on target, so target must be non-null whenever source has any
				// links. A null target with an unlinked source simply yields an empty result.
				if (target.Equals(elementLink.Subject))
				{
					// Every matching link is kept, so if the store holds more than one link
					// between the same Comment and PersistentObjectBase, all of them are returned.
					// With no match the result is empty.
					filteredList.Add(elementLink);
				}
			}
			// Wrapping the list as read-only keeps callers from adding to the result as if that
			// changed the model.
			return filteredList.AsReadOnly();
		}
		/// <summary>
		/// CommentsReferencePersistentObjectBases GetLink(source, target) static method
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dratenix.Dsl.CommentsReferencePersistentObjectBases GetLink(global::dratenix.Dsl.Comment source, global::dratenix.Dsl.PersistentObjectBase target)
		{
			// Same scan as GetLinks, but it stops at the first match instead of collecting them
			// all.
			global::System.Collections.Generic.IList<global::dratenix.Dsl.CommentsReferencePersistentObjectBases> list = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dratenix.Dsl.CommentsReferencePersistentObjectBases>(source, global::dratenix.Dsl.CommentsReferencePersistentObjectBases.MyCommentDomainRoleId);
			foreach (global::dratenix.Dsl.CommentsReferencePersistentObjectBases elementLink in list)
			{
				if (target.Equals(elementLink.Subject))
				{
					// Returns the first match in the store's order. For example, if a Comment's
					// links lead to A, then B, then A again, asking for A returns the first of the
					// two A links.
					return elementLink;
				}
			}
			// The default of a reference type is null, so callers must check the result: null
			// means source and target are not joined by this relationship.
			return default(global::dratenix.Dsl.CommentsReferencePersistentObjectBases);
		}
		#region DomainRole ID static fields, MetaRoleInfo Accessors, and Role Collection Accessors

		/// <summary>
		/// DomainRole MyComment (RoleGuid: f4d1975d-49d8-4a17-9a50-b98775a2884f).
		/// </summary>
		public static readonly global::System.Guid MyCommentDomainRoleId = new global::System.Guid(0xf4d1975d, 0x49d8, 0x4a17, 0x9a, 0x50, 0xb9, 0x87, 0x75, 0xa2, 0x88, 0x4f);
		/// <summary>
		/// DomainRole Subject (RoleGuid: a6ebe205-de7b-4b7d-b8fd-7be73d5e35e8).
		/// </summary>
		public static readonly global::System.Guid SubjectDomainRoleId = new global::System.Guid(0xa6ebe205, 0xde7b, 0x4b7d, 0xb8, 0xfd, 0x7b, 0xe7, 0x3d, 0x5e, 0x35, 0xe8);
		#endregion
		#endregion
	}

	#endregion

	#region PersistentObjectModelHasPersistentObjects

	/// <summary>
	/// PersistentObjectModel is composed of many PersistentObjects.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("32b18f05-8410-435a-8093-1493f4ad2f4d")]
	[System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.DomainRelationship(IsEmbedding=true)]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dratenix.Dsl.PersistentObjectModelHasPersistentObjects.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dratenix.Dsl.PersistentObjectModelHasPersistentObjects.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	public class PersistentObjectModelHasPersistentObjects : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor
		/// <summary>
		/// PersistentObjectModelHasPersistentObjects domain relationship constructor.
		/// </summary>
		/// <param name="source">Source Domain Role</param>
		/// <param name="target">Target Domain Role</param>
		public PersistentObjectModelHasPersistentObjects(global::dratenix.Dsl.PersistentObjectModel source, global::dratenix.Dsl.PersistentObject target)
			: base((source != null) ? source.Partition : null,
				new global::Microsoft.VisualStudio.Modeling.RoleAssignment[]{ new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects.PersistentObjectModelDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects.PersistentObjectDomainRoleId, target)},
				null)
		{
		}
		/// <summary>
		/// PersistentObjectModelHasPersistentObjects domain relationship constructor.
		/// </summary>
		public PersistentObjectModelHasPersistentObjects(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base((store != null) ? store.DefaultPartition : null,
				roleAssignments,
				null)
		{
		}
		/// <summary>
		/// PersistentObjectModelHasPersistentObjects domain relationship constructor.
		/// </summary>
		public PersistentObjectModelHasPersistentObjects(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base((store != null) ? store.DefaultPartition : null,
				roleAssignments,
				propertyAssignments)
		{
		}
		/// <summary>
		/// PersistentObjectModelHasPersistentObjects domain relationship constructor.
		/// </summary>
		public PersistentObjectModelHasPersistentObjects(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base(partition,
				roleAssignments,
				null)
		{
		}
		/// <summary>
		/// PersistentObjectModelHasPersistentObjects domain relationship constructor.
		/// </summary>
		public PersistentObjectModelHasPersistentObjects(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition,
				roleAssignments,
				propertyAssignments)
		{
		}
		#endregion
		#region Domain Properties


		#region DomainClass ID static field and accessor.

		/// <summary>
		/// DomainClass ID for PersistentObjectModelHasPersistentObjects.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0x32b18f05, 0x8410, 0x435a, 0x80, 0x93, 0x14, 0x93, 0xf4, 0xad, 0x2f, 0x4d);

		#endregion

		/// <summary>
		/// DomainRole PersistentObjectModel (RoleGuid: 2eae1b70-e988-45cd-b8d3-39bee6635e6a) source property
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("2eae1b70-e988-45cd-b8d3-39bee6635e6a")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany, PropertyDisplayNameKey="dratenix.Dsl.PersistentObjectModelHasPersistentObjects/PersistentObjectModel.PropertyDisplayName", PropertyName="PersistentObjects")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dratenix.Dsl.PersistentObjectModelHasPersistentObjects/PersistentObjectModel.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dratenix.Dsl.PersistentObjectModelHasPersistentObjects/PersistentObjectModel.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		public virtual global::dratenix.Dsl.PersistentObjectModel PersistentObjectModel
		{
			// Returns the owning model at the source end of this embedding link, read through the
			// PersistentObjectModel role id.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return (global::dratenix.Dsl.PersistentObjectModel) (global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects.PersistentObjectModelDomainRoleId));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Setting this end moves the link, and with it the embedded PersistentObject,
				// under another model while keeping the same link object.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects.PersistentObjectModelDomainRoleId, value);
			}
		}
		/// <summary>
		/// Collection wrapper for Source role (PersistentObjectModel) instances in PersistentObjectModelHasPersistentObjects relationships.
		/// </summary>
		/// <param name="element">Target role player</param>
		/// <returns>LinkedElementCollection containing the opposite role players in PersistentObjectModelHasPersistentObjects relationships.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.PersistentObject> GetPersistentObjects(global::dratenix.Dsl.PersistentObjectModel element)
		{
			// Built from the model's own role, because the element passed in is the
			// PersistentObjectModel at the source end. The collection lists the PersistentObjects
			// that the model embeds.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.PersistentObject>(element, global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects.PersistentObjectModelDomainRoleId);
		}

		/// <summary>
		/// DomainRole PersistentObjectModel target GetLinks static method
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects> GetLinksToPersistentObjects(global::dratenix.Dsl.PersistentObjectModel persistentObjectModelInstance)
		{
			// Returns the embedding links themselves, each with one PersistentObject at its target
			// end, so a caller can reach each link rather than only the children.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects>(persistentObjectModelInstance, global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects.PersistentObjectModelDomainRoleId);
		}
		/// <summary>
		/// DomainRole PersistentObject (RoleGuid: 02846a7e-3f70-44c8-a582-cbfb20e7d3cc) target property
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("02846a7e-3f70-44c8-a582-cbfb20e7d3cc")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.One, PropagatesDelete=true, PropagatesCopy=true, PropertyDisplayNameKey="dratenix.Dsl.PersistentObjectModelHasPersistentObjects/PersistentObject.PropertyDisplayName", PropertyName="PersistentObjectModel")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dratenix.Dsl.PersistentObjectModelHasPersistentObjects/PersistentObject.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dratenix.Dsl.PersistentObjectModelHasPersistentObjects/PersistentObject.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		public virtual global::dratenix.Dsl.PersistentObject PersistentObject
		{
			// Reads the embedded child at the target end of this link through the PersistentObject
			// role id.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return (global::dratenix.Dsl.PersistentObject) (global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects.PersistentObjectDomainRoleId));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Replacing the child re-points this link to another PersistentObject. The target
				// role is declared with Multiplicity One in its DomainRole attribute, so each
				// PersistentObject is modelled with a single link of this kind.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects.PersistentObjectDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets the linked element acting as the PersistentObjectModel role.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dratenix.Dsl.PersistentObjectModel GetPersistentObjectModel(global::dratenix.Dsl.PersistentObject element)
		{
			// Navigates from a child to its parent through the role the child plays. The as cast
			// turns a result that is not a PersistentObjectModel into null rather than throwing.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects.PersistentObjectDomainRoleId) as global::dratenix.Dsl.PersistentObjectModel;
		}
		/// <summary>
		/// Sets the linked element acting as the PersistentObjectModel role.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetPersistentObjectModel(global::dratenix.Dsl.PersistentObject element, global::dratenix.Dsl.PersistentObjectModel newPersistentObjectModel)
		{
			// Single-valued counterpart of GetPersistentObjectModel: sets which model sits at the
			// other end of the child's embedding link, working through the child's
			// PersistentObject role.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects.PersistentObjectDomainRoleId, newPersistentObjectModel);
		}

		/// <summary>
		/// DomainRole PersistentObject source GetLink static method
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects GetLinkToPersistentObjectModel(global::dratenix.Dsl.PersistentObject persistentObjectInstance)
		{
			// Looks up from the child's side, where the role is declared with Multiplicity One, so
			// a single link is what this lookup expects to find.
			global::System.Collections.Generic.IList<global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects> relationships = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects>(persistentObjectInstance, global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects.PersistentObjectDomainRoleId);
			// An element not yet embedded in any model has no link of this kind, so null is
			// returned instead of indexing an empty list.
			if (relationships.Count == 0)
			{
				return null;
			}
			// Only the first link is returned and any further links are ignored, which relies on
			// the One multiplicity of the PersistentObject role.
			return relationships[0];
		}
		/// <summary>
		/// PersistentObjectModelHasPersistentObjects GetLinks(source) static method
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects> GetLinks(global::dratenix.Dsl.PersistentObjectModel source, global::dratenix.Dsl.PersistentObject target)
		{
			global::System.Collections.Generic.List<global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects> filteredList = new global::System.Collections.Generic.List<global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects>();
			// Scans the model's embedding links because the model is the source, so the work grows
			// with how many PersistentObjects the model embeds.
			global::System.Collections.Generic.IList<global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects> list = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects>(source, global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects.PersistentObjectModelDomainRoleId);
			foreach (global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects elementLink in list)
			{
				// As in the Comment relationship, target is dereferenced here, so it must be
				// non-null whenever the model embeds anything.
				if (target.Equals(elementLink.PersistentObject))
				{
					// Every link whose child equals target is kept, so the result holds as many
					// links as the store has between this model and that PersistentObject.
					filteredList.Add(elementLink);
				}
			}
			// An empty read-only result means the PersistentObject is not embedded in this model.
			return filteredList.AsReadOnly();
		}
		/// <summary>
		/// PersistentObjectModelHasPersistentObjects GetLink(source, target) static method
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects GetLink(global::dratenix.Dsl.PersistentObjectModel source, global::dratenix.Dsl.PersistentObject target)
		{
			// Same source-side scan as GetLinks, but it returns as soon as a link's
			// PersistentObject equals target.
			global::System.Collections.Generic.IList<global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects> list = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects>(source, global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects.PersistentObjectModelDomainRoleId);
			foreach (global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects elementLink in list)
			{
				if (target.Equals(elementLink.PersistentObject))
				{
					// The first matching link in the store's order is returned, and any later
					// matches are not examined.
					return elementLink;
				}
			}
			// Null here means the PersistentObject belongs to a different model or to none at all.
			return default(global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects);
		}
		#region DomainRole ID static fields, MetaRoleInfo Accessors, and Role Collection Accessors

		/// <summary>
		/// DomainRole PersistentObjectModel (RoleGuid: 2eae1b70-e988-45cd-b8d3-39bee6635e6a).
		/// </summary>
		public static readonly global::System.Guid PersistentObjectModelDomainRoleId = new global::System.Guid(0x2eae1b70, 0xe988, 0x45cd, 0xb8, 0xd3, 0x39, 0xbe, 0xe6, 0x63, 0x5e, 0x6a);
		/// <summary>
		/// DomainRole PersistentObject (RoleGuid: 02846a7e-3f70-44c8-a582-cbfb20e7d3cc).
		/// </summary>
		public static readonly global::System.Guid PersistentObjectDomainRoleId = new global::System.Guid(0x2846a7e, 0x3f70, 0x44c8, 0xa5, 0x82, 0xcb, 0xfb, 0x20, 0xe7, 0xd3, 0xcc);
		#endregion
		#endregion
	}

	#endregion

}
