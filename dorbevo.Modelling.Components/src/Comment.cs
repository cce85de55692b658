#pragma warning disable 1591

namespace dorbevo.Modelling.Components
{
	/// <summary>
	/// Comment domain class.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("0fa0d973-64d6-4f9b-bfee-6d1004338148")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.Components.Comment.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.Components.Comment.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class Comment : global::dorbevo.Modelling.Components.NamedElement
	{
		#region Constructor, domain class Id

		/// <summary>
		/// Comment domain class Id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0x0fa0d973, 0x64d6, 0x4f9b, 0xbf, 0xee, 0x6d, 0x10, 0x04, 0x33, 0x81, 0x48);

		/// <summary>
		/// Creates a Comment instance in the given Partition.
		/// </summary>
		/// <param name="store">The Store in which the element is to be created.</param>
		/// <param name="propertyAssignments">Property assignments. Keys are either PropertyInfo objects, or strings (property names), and values are the values to be set.</param>
		public Comment(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// Creates a Comment instance in the given Partition.
		/// </summary>
		/// <param name="partition">The Partition in which the element is to be created.</param>
		/// <param name="propertyAssignments">Property assignments. Keys are either PropertyInfo objects, or strings (property names), and values are the values to be set.</param>
		public Comment(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Properties
		#region ComponentModelHasComments link: ComponentModel(ComponentModel) <-> Comment(Comment)

		/// <summary>
		/// The model that holds this comment. Null means the comment is not in any model. Assigning
		/// a model replaces the link, and assigning null removes it.
		/// </summary>
		public virtual global::dorbevo.Modelling.Components.ComponentModel ComponentModel
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::dorbevo.Modelling.Components.ComponentModelHasComments.CommentDomainRoleId) as global::dorbevo.Modelling.Components.ComponentModel;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::dorbevo.Modelling.Components.ComponentModelHasComments.CommentDomainRoleId, value);
			}
		}
		#endregion
		#region CommentReferencesSubjects link: Commentable(Subject) <-> Comment(Comment)

		/// <summary>
		/// The elements this comment refers to, with this comment in the Comment role of
		/// CommentReferencesSubjects. Any Commentable can be a subject, which means components and
		/// both port kinds. Each read returns a new view, and changes need a store transaction.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.Components.Commentable> Subjects
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.Components.Commentable>(this, global::dorbevo.Modelling.Components.CommentReferencesSubjects.CommentDomainRoleId);
			}
		}
		#endregion
		#endregion
}
#pragma warning restore 1591
}
