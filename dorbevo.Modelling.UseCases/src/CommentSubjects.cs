using System;
using System.ComponentModel;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.UseCases
{
	/// <summary>
	/// CommentSubjects is a relationship from Comment to dorbevo.Modelling.UseCases.CommentedElement. Comment is the source role played by the Comment, and Subject is the target role played by the CommentedElement being commented.
	/// </summary>
	[CLSCompliant(true)]
	[DomainRelationship()]
	[DomainObjectId("046380fa-6813-4d4f-83f6-d68bb9fa93d5")]
	[DisplayNameResource("dorbevo.Modelling.UseCases.CommentSubjects.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.UseCases.CommentSubjects.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	public class CommentSubjects : ElementLink
	{
		#region Constructors, domain class Id

		/// <summary>
		/// Constructor linking a comment to its subject.
		/// </summary>
		public CommentSubjects(global::dorbevo.Modelling.UseCases.Comment source, global::dorbevo.Modelling.UseCases.CommentedElement target) :
			base((source != null ? source.Partition : null),
			new RoleAssignment[]{new RoleAssignment(CommentSubjects.CommentDomainRoleId, source), 
				new RoleAssignment(CommentSubjects.SubjectDomainRoleId, target)},
			null)
	{
	}

		/// <summary>
		/// Constructor which takes role assignments for other end-point roles.
		/// </summary>
		public CommentSubjects(global::Microsoft.VisualStudio.Modeling.Store store, params RoleAssignment[] roleAssignments) :
			this((store != null ? store.DefaultPartition : null), roleAssignments, null)
		{
		}

		/// <summary>
		/// Constructor which takes role assignments for other end-point roles.
		/// </summary>
		public CommentSubjects(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) :
			this((store != null ? store.DefaultPartition : null), roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Constructor which takes role assignments for other end-point roles.
		/// </summary>
		public CommentSubjects(global::Microsoft.VisualStudio.Modeling.Partition partition, params RoleAssignment[] roleAssignments) :
			this(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// Constructor which takes role assignments for other end-point roles.
		/// </summary>
		public CommentSubjects(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) :
			base(partition, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// DomainClass id for this class.
		/// </summary>
		public static readonly new Guid DomainClassId = new Guid(0x046380fa, 0x6813, 0x4d4f, 0x83, 0xf6, 0xd6, 0x8b, 0xb9, 0xfa, 0x93, 0xd5);

		#endregion // Constructors


		#region Domain Roles

		/// <summary>
		/// DomainRole Id for the CommentSubjects/Comment DomainRole.
		/// </summary>
		public static readonly Guid CommentDomainRoleId = new Guid(0x8939d191, 0xf970, 0x40b9, 0x91, 0x00, 0x21, 0x17, 0xd4, 0x6d, 0xff, 0x7b);

		/// <summary>
		/// DomainRole Id for the CommentSubjects/Subject DomainRole.
		/// </summary>
		public static readonly Guid SubjectDomainRoleId = new Guid(0x1be60ae9, 0x36da, 0x4718, 0xb0, 0x12, 0x79, 0x7a, 0x3e, 0xf1, 0xf4, 0x81);
		#endregion // Domain Roles

		/// <summary>
		/// RolePlayer property return the dorbevo.Modelling.UseCases.Comment which plays the Comment role.
		/// </summary>
		[DisplayNameResource("dorbevo.Modelling.UseCases.CommentSubjects/Comment.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.UseCases.CommentSubjects/Comment.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[DomainRole(DomainRoleOrder.Source, PropertyName = "Subjects", PropertyDisplayNameKey = "dorbevo.Modelling.UseCases.CommentSubjects/Comment.PropertyDisplayName", Multiplicity = Multiplicity.OneMany)]
		[DomainObjectId("8939d191-f970-40b9-9100-2117d46dff7b")]
		#region Comment domain role code
		public virtual global::dorbevo.Modelling.UseCases.Comment Comment
		{
			// The Comment role is the source end. A CommentSubjects link always belongs to exactly
			// one Comment, and one Comment may have many subjects (OneMany).
			[DebuggerStepThrough()]
			get
			{
				// Returns null while the role is unassigned. The cast fails if a player of another
				// type was set through the untyped role API.
				return (global::dorbevo.Modelling.UseCases.Comment)DomainRoleInfo.GetRolePlayer(this, CommentSubjects.CommentDomainRoleId);
			}
			[DebuggerStepThrough()]
			set
			{
				// Reassigning the source moves the link to another comment without deleting and
				// recreating it.
				DomainRoleInfo.SetRolePlayer(this, CommentSubjects.CommentDomainRoleId, value);
			}
		}
		#endregion // Comment domain role code

		/// <summary>
		/// Get all the CommentSubjects LinkList of the Subject element.
		/// </summary>
		[DebuggerStepThrough()]
		public static LinkedElementCollection<global::dorbevo.Modelling.UseCases.Comment> GetComments(global::dorbevo.Modelling.UseCases.CommentedElement element)
		{
			// The collection is a live view over the links in the Subject role, not a snapshot, so
			// it reflects later adds and removes on the element.
			return new LinkedElementCollection<global::dorbevo.Modelling.UseCases.Comment>(element, CommentSubjects.SubjectDomainRoleId);
		}


		/// <summary>
		/// RolePlayer property return the dorbevo.Modelling.UseCases.CommentedElement which plays the Subject role.
		/// </summary>
		[DisplayNameResource("dorbevo.Modelling.UseCases.CommentSubjects/Subject.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.UseCases.CommentSubjects/Subject.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[DomainRole(DomainRoleOrder.Target, PropertyName = "Comments", PropertyDisplayNameKey = "dorbevo.Modelling.UseCases.CommentSubjects/Subject.PropertyDisplayName", Multiplicity = Multiplicity.ZeroMany)]
		[DomainObjectId("1be60ae9-36da-4718-b012-797a3ef1f481")]
		#region Subject domain role code
		public virtual global::dorbevo.Modelling.UseCases.CommentedElement Subject
		{
			[DebuggerStepThrough()]
			get
			{
				// The Subject role is the target end, with multiplicity ZeroMany, so a
				// CommentedElement may have no comments at all.
				return (global::dorbevo.Modelling.UseCases.CommentedElement)DomainRoleInfo.GetRolePlayer(this, CommentSubjects.SubjectDomainRoleId);
			}
			[DebuggerStepThrough()]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, CommentSubjects.SubjectDomainRoleId, value);
			}
		}
		#endregion // Subject domain role code

		/// <summary>
		/// Get all the CommentSubjects LinkList of the Comment element.
		/// </summary>
		[DebuggerStepThrough()]
		public static LinkedElementCollection<global::dorbevo.Modelling.UseCases.CommentedElement> GetSubjects(global::dorbevo.Modelling.UseCases.Comment element)
		{
			// Holding the Comment role lists the elements this comment describes. Adding to this
			// collection creates CommentSubjects links.
			return new LinkedElementCollection<global::dorbevo.Modelling.UseCases.CommentedElement>(element, CommentSubjects.CommentDomainRoleId);
		}

		#region CommentSubjects links to CommentedElement and Comment

		/// <summary>
		/// Returns all the CommentSubjects links players in the specified role, relative to the Comment role.
		/// </summary>
		[DebuggerStepThrough()]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.UseCases.CommentSubjects> GetLinksToSubjects(global::dorbevo.Modelling.UseCases.Comment commentInstance)
		{
			// Unlike GetSubjects, this returns the link objects themselves, which is useful when
			// the link has to be deleted or inspected.
			return DomainRoleInfo.GetElementLinks<CommentSubjects>(commentInstance, CommentSubjects.CommentDomainRoleId);
		}
		/// <summary>
		/// Returns all the CommentSubjects links players in the specified role, relative to the Subject role.
		/// </summary>
		[DebuggerStepThrough()]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.UseCases.CommentSubjects> GetLinksToComments(global::dorbevo.Modelling.UseCases.CommentedElement subjectInstance)
		{
			return DomainRoleInfo.GetElementLinks<CommentSubjects>(subjectInstance, CommentSubjects.SubjectDomainRoleId);
		}

		/// <summary>
		/// Returns all the CommentSubjects links players the two elements and the specified role, relative to the Comment role.
		/// </summary>
		[DebuggerStepThrough()]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.UseCases.CommentSubjects> GetLinks(global::dorbevo.Modelling.UseCases.Comment source, global::dorbevo.Modelling.UseCases.CommentedElement target)
		{
			// Duplicate links between the same pair are not excluded here, so this list can hold
			// more than one entry.
			System.Collections.Generic.List<global::dorbevo.Modelling.UseCases.CommentSubjects> links = new System.Collections.Generic.List<global::dorbevo.Modelling.UseCases.CommentSubjects>();
			{
				System.Collections.Generic.IList<global::dorbevo.Modelling.UseCases.CommentSubjects> elementLinks = DomainRoleInfo.GetElementLinks<CommentSubjects>(source, CommentSubjects.CommentDomainRoleId);
				foreach (global::dorbevo.Modelling.UseCases.CommentSubjects eLink in elementLinks)
				{
					// target is dereferenced, so a null target throws NullReferenceException as
					// soon as the source has at least one link. With no links, an empty list comes
					// back.
					if (target.Equals(eLink.Subject)) links.Add(eLink);

				}
			}
			return links.AsReadOnly();
		}

		/// <summary>
		/// Gets the first CommentSubjects with the given role players, relative to the Comment role.
		/// </summary>
		[DebuggerStepThrough()]
		public static global::dorbevo.Modelling.UseCases.CommentSubjects GetLink(global::dorbevo.Modelling.UseCases.Comment source, global::dorbevo.Modelling.UseCases.CommentedElement target)
		{
			// Only the source's links are walked, so the cost grows with the number of subjects of
			// this comment, not with the links on the target.
			System.Collections.Generic.IList<global::dorbevo.Modelling.UseCases.CommentSubjects> elementLinks = DomainRoleInfo.GetElementLinks<CommentSubjects>(source, CommentSubjects.CommentDomainRoleId);
			foreach (global::dorbevo.Modelling.UseCases.CommentSubjects eLink in elementLinks)
			{
				// The first match in link order wins. If duplicate links exist, the others are
				// ignored.
				if (target.Equals(eLink.Subject)) return eLink;

			}
			// Null means the two elements are not linked, and callers must check for it.
			return null;
		}
		#endregion
	}
}
