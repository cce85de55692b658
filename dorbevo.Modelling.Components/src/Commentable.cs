#pragma warning disable 1591

namespace dorbevo.Modelling.Components
{
	/// <summary>
	/// Commentable domain class.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.Components.Commentable.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.Components.Commentable.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("ceaf40b0-9b3c-493a-9195-d4a0ee6611bd")]
	[global::System.CLSCompliant(true)]
	public abstract class Commentable : global::dorbevo.Modelling.Components.NamedElement
	{
		#region Constructor, domain class Id

		/// <summary>
		/// Commentable domain class Id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0xceaf40b0, 0x9b3c, 0x493a, 0x91, 0x95, 0xd4, 0xa0, 0xee, 0x66, 0x11, 0xbd);

		/// <summary>
		/// Creates a Commentable instance in the given Partition.
		/// </summary>
		/// <param name="partition">The Partition in which the element is to be created.</param>
		/// <param name="propertyAssignments">Property assignments. Keys are either PropertyInfo objects, or strings (property names), and values are the values to be set.</param>
		protected Commentable(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Properties
		#region CommentReferencesSubjects link: Commentable(Subject) <-> Comment(Comment)

		/// <summary>
		/// Comments linked to this element through CommentReferencesSubjects, with this element in
		/// the Subject role. A comment can list several subjects, and an element can carry several
		/// comments. Each read returns a new view, and changes to it need a store transaction.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.Components.Comment> Comments
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.Components.Comment>(this, global::dorbevo.Modelling.Components.CommentReferencesSubjects.SubjectDomainRoleId);
			}
		}
		#endregion
		#endregion
}
#pragma warning restore 1591
}
