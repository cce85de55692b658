using System;
using System.ComponentModel;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;
namespace dorbevo.Modelling.ClassDiagrams
{
	#region ModelRoot
	/// <summary>
	/// ModelRoot domain class.
	/// The root of a ClassDiagram
	/// </summary>
	[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ModelRoot.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.ClassDiagrams.ModelRoot.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DomainObjectId("fa04a622-efee-47e6-a3f9-2a8ab58c8f2f")]
	[CLSCompliant(true)]
	[ValidationState(ValidationState.Enabled)]
	public partial class ModelRoot : NamedElement
	{
		#region Constructor

		/// <summary>
		/// ModelRoot domain class Id.
		/// </summary>
		public static readonly new Guid DomainClassId = new Guid(0xfa04a622, 0xefee, 0x47e6, 0xa3, 0xf9, 0x2a, 0x8a, 0xb5, 0x8c, 0x8f, 0x2f);



		/// <summary>
		/// ModelRoot domain class constructor.
		/// </summary>
		public ModelRoot(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// ModelRoot domain class constructor.
		/// </summary>
		public ModelRoot(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#endregion
		#region Relationship Collections

		#region Comments property - ModelRootHasComments

		/// <summary>
		/// Returns a LinkedElementCollection of Comment instances
		/// in the ModelRootHasComments DomainRelationship.
		/// </summary>
		public virtual Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.Comment> Comments
		{
			// A new collection is built on every get; it is a live view over the relationship
			// links, not a cached list.
			[DebuggerStepThrough]
			get
			{
				return new Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.Comment>(this, global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments.ModelRootDomainRoleId);
			}
		}
		#endregion

		#region Types property - ModelRootHasTypes

		/// <summary>
		/// Returns a LinkedElementCollection of ModelType instances
		/// in the ModelRootHasTypes DomainRelationship.
		/// </summary>
		public virtual Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelType> Types
		{
			[DebuggerStepThrough]
			get
			{
				return new Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelType>(this, global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes.ModelRootDomainRoleId);
			}
		}
		#endregion
		#endregion
		#region Merge Overrides
		/// <summary>
		/// CanMerge.
		/// Determines whether the specified domain class may play the role
		/// of the accepting element.
		/// The root element
		/// </summary>
		/// <param name="rootElement">The root element.</param>
		/// <param name="elementGroupPrototype">A prototype of the element group containing all these elements.</param>
		protected override bool CanMerge(ProtoElementBase rootElement, ElementGroupPrototype elementGroupPrototype)
		{
			// Only the prototype is required; a null rootElement falls through to the base
			// decision.
			if (elementGroupPrototype == null)
			{
				throw new ArgumentNullException("elementGroupPrototype");
			}

			if (rootElement != null)
			{
				DomainClassInfo classInfo = Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);
				// Types and comments of any derived class may be pasted onto the root; everything
				// else is left to the base class.
				if (
					classInfo.IsDerivedFrom(ModelType.DomainClassId)	||
					classInfo.IsDerivedFrom(Comment.DomainClassId)
				)
				{
					return 	true;
				}
			}
			return base.CanMerge(rootElement, elementGroupPrototype);
		}

		/// <summary>
		/// MergeRelate.
		/// Called from Merge so that the target element of a merge can have a 
		/// relationship to the transient element being moved across. This is also called
		/// when performing a copy/paste between a model and a modeling project. In this case
		/// it is first called with the source element specified to prompt the old element 
		/// to relate to the new, and then it is called with the target element specified to
		/// prompt the new element to relate to the old.
		/// Model Root
		/// </summary>
		/// <param name="sourceElement">The element that will be merged into this element.</param>
		/// <param name="elementGroup">Contains the elements and relationships to be copied across.</param>
		protected override void MergeRelate(ModelElement sourceElement, ElementGroup elementGroup)
		{
			// The type tests mirror CanMerge, so any element accepted there gets its embedding
			// link here.
			if (sourceElement == null)
			{
				throw new ArgumentNullException("sourceElement");
			}
			ModelType aModelType = sourceElement as ModelType;
			if (aModelType != null)
			{
				// Adding to Types creates the embedding link, which places the pasted type in this
				// root.
				this.Types.Add(aModelType);
				return;
			}
			Comment aComment = sourceElement as Comment;
			if (aComment != null)
			{
				this.Comments.Add(aComment);
				return;
			}
			base.MergeRelate(sourceElement, elementGroup);
		}

		/// <summary>
		/// MergeDisconnect.
		/// Called from Merge so that any relationship the accepting element has,
		/// as a result of its embedding element, can be removed. In the case of a copy across
		/// of a diagram, this is called to cut the relationship to the embedding element
		/// Model Root
		/// </summary>
		/// <param name="sourceElement">The element that will be merged into this element.</param>
		protected override void MergeDisconnect(ModelElement sourceElement)
		{
			if (sourceElement == null)
			{
				throw new ArgumentNullException("sourceElement");
			}
			ModelType aModelType = sourceElement as ModelType;
			if (aModelType != null)
			{
				// Every link between this root and the type is deleted, so duplicate links are
				// removed as well.
				foreach (ElementLink link in ModelRootHasTypes.GetLinks(this, aModelType))
				{
					// Both role ids are passed so neither role player is deleted along with the
					// link.
					link.Delete(ModelRootHasTypes.ModelRootDomainRoleId, ModelRootHasTypes.TypeDomainRoleId);
				}
				return;
			}
			Comment aComment = sourceElement as Comment;
			if (aComment != null)
			{
				foreach (ElementLink link in ModelRootHasComments.GetLinks(this, aComment))
				{
					link.Delete(ModelRootHasComments.ModelRootDomainRoleId, ModelRootHasComments.CommentDomainRoleId);
				}
				return;
			}
			base.MergeDisconnect(sourceElement);
		}
		#endregion
	}
	#endregion
}
