namespace dorbevo.Modelling.StateDiagrams
{
	#region StartPoint class
	/// <summary>
	/// Domain class StartPoint.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("b5b8b201-3407-400e-9fa0-7a402c194ce2")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.StateDiagrams.StartPoint.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.StateDiagrams.StartPoint.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class StartPoint : global::dorbevo.Modelling.StateDiagrams.FlowElement
	{
		/// <summary>StartPoint DomainClass id.</summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xB5B8B201, 0x3407, 0x400E, 0x9f, 0xa0, 0x7a, 0x40, 0x2c, 0x19, 0x4c, 0xe2);
		
		/// <summary>
		/// ModelElement ElementFactory constructor. 
		/// </summary>
		/// <param name="partition">Partition where the element should be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public StartPoint(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>
		/// ModelElement Constructor. 
		/// </summary>
		/// <param name="store">Pre-loaded store.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public StartPoint(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartition : null, propertyAssignments)
		{
		}
	}
	#endregion // StartPoint class

	#region EndPoint class
	/// <summary>
	/// Domain class EndPoint.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("8cb8775e-5782-4a18-b0c8-53fbb1c2f333")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.StateDiagrams.EndPoint.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.StateDiagrams.EndPoint.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class EndPoint : global::dorbevo.Modelling.StateDiagrams.FlowElement
	{
		/// <summary>EndPoint DomainClass id.</summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x8CB8775E, 0x5782, 0x4A18, 0xb0, 0xc8, 0x53, 0xfb, 0xb1, 0xc2, 0xf3, 0x33);
		
		/// <summary>
		/// ModelElement ElementFactory constructor. 
		/// </summary>
		/// <param name="partition">Partition where the element should be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public EndPoint(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>
		/// ModelElement Constructor. 
		/// </summary>
		/// <param name="store">Pre-loaded store.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public EndPoint(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartition : null, propertyAssignments)
		{
		}
	}
	#endregion // EndPoint class

	#region Synchronization class
	/// <summary>
	/// Domain class Synchronization.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("b7cd44b3-b6fa-4f13-aad7-661dac9fdea4")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.StateDiagrams.Synchronization.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.StateDiagrams.Synchronization.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class Synchronization : global::dorbevo.Modelling.StateDiagrams.FlowElement
	{
		/// <summary>Synchronization DomainClass id.</summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xB7CD44B3, 0xB6FA, 0x4F13, 0xaa, 0xd7, 0x66, 0x1d, 0xac, 0x9f, 0xde, 0xa4);
		
		/// <summary>
		/// ModelElement ElementFactory constructor. 
		/// </summary>
		/// <param name="partition">Partition where the element should be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public Synchronization(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>
		/// ModelElement Constructor. 
		/// </summary>
		/// <param name="store">Pre-loaded store.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public Synchronization(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartition : null, propertyAssignments)
		{
		}
	}
	#endregion // Synchronization class

	#region Comment class
	/// <summary>
	/// Domain class Comment.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("8de5943b-2d6a-428c-9def-43e03e54999b")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.StateDiagrams.Comment.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.StateDiagrams.Comment.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class Comment : global::Microsoft.VisualStudio.Modeling.ModelElement
	{
		/// <summary>Comment DomainClass id.</summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x8DE5943B, 0x2D6A, 0x428C, 0x9d, 0xef, 0x43, 0xe0, 0x3e, 0x54, 0x99, 0x9b);
		/// <summary>Comment.Text domain property id.</summary>
		public static readonly global::System.Guid TextDomainPropertyId = new global::System.Guid(0xE7926D81, 0x079A, 0x470B, 0xac, 0xba, 0x8D, 0x93, 0x2E, 0xB7, 0x62, 0xfc);
		
		/// <summary>
		/// ModelElement ElementFactory constructor. 
		/// </summary>
		/// <param name="partition">Partition where the element should be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public Comment(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>
		/// ModelElement Constructor. 
		/// </summary>
		/// <param name="store">Pre-loaded store.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public Comment(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartition : null, propertyAssignments)
		{
		}
		#region DomainProperties

		#region Text domain property code

		/// <summary>
		/// Starts as empty so that a new comment matches the DefaultValue("") given on Text.
		/// </summary>
		private string textPropertyStorage = string.Empty;

		/// <summary>
		/// Comment Text domain property.
		/// </summary>
		[global::System.ComponentModel.Editor(typeof(global::System.ComponentModel.Design.MultilineStringEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
		[global::System.ComponentModel.DefaultValue("")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("e7926d81-079a-470b-acba-8d932eb762fc")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.StateDiagrams.Comment/Text.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.StateDiagrams.Comment/Text.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		public string Text
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return textPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Setting goes through the handler so that the store sees the change, keeping undo
				// and change rules working; writing the field directly would skip both.
				global::dorbevo.Modelling.StateDiagrams.Comment.TextPropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// A single shared handler per domain property, which the Text setter uses.
		/// </summary>
		internal sealed class TextPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dorbevo.Modelling.StateDiagrams.Comment, string>
		{
			/// <summary>
			/// Private lock to ensure singleton
			/// </summary>
			private TextPropertyHandler()
			{
			}
			
			/// <summary>
			/// Gets the singleton handler instance.
			/// </summary>
			public static readonly TextPropertyHandler Instance = new TextPropertyHandler();

			/// <summary>DomainPropertyId for Text</summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					return global::dorbevo.Modelling.StateDiagrams.Comment.TextDomainPropertyId;
				}
			}
			
			/// <summary>
			/// Gets the value of the Text property.
			/// </summary>
			/// <param name="element">dorbevo.Modelling.StateDiagrams.Comment instance</param>
			public sealed override string GetValue(global::dorbevo.Modelling.StateDiagrams.Comment element)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				return element.textPropertyStorage;
			}
			
			/// <summary>
			/// Sets the value of the Text property and raises change notifications.
			/// </summary>
			/// <param name="element">dorbevo.Modelling.StateDiagrams.Comment instance</param>
			/// <param name="newValue">New value</param>
			public sealed override void SetValue(global::dorbevo.Modelling.StateDiagrams.Comment element, string newValue)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				string oldValue = GetValue(element);
				// An equal value raises no change notifications. The comparison is ordinal string
				// equality, so a change of letter case counts as a change.
				if (newValue != oldValue)
				{
					// ValueChanging comes before the store write and ValueChanged after it, so
					// handlers see the old value before the change and the new one after.
					this.ValueChanging(element, oldValue, newValue);
					element.textPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion // Text domain property code
		#endregion // DomainProperties

		#region DomainRoles

		#region StateGraph opposite domain role property code

		/// <summary>
		/// Comment StateGraph opposite domain role property.
		/// </summary>
		public virtual global::dorbevo.Modelling.StateDiagrams.StateGraph StateGraph
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The result is null when the comment is not linked through StateGraphHasComments,
				// and callers must allow for that.
				return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments.CommentDomainRoleId) as global::dorbevo.Modelling.StateDiagrams.StateGraph;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Setting null removes the embedding link, and setting another graph moves the
				// comment to that graph.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments.CommentDomainRoleId, value);
			}
		}
		#endregion // StateGraph opposite domain role property code

		#region Subjects domain role property code

		/// <summary>
		/// Comment Subjects collection getter.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.StateDiagrams.FlowElement> Subjects
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Each get returns a new live view over CommentReferencesSubjects links; adding to
				// or removing from it creates or deletes those links.
				return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.StateDiagrams.FlowElement>(this, global::dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects.CommentDomainRoleId);
			}
		}
		#endregion // Subjects domain role property code

		#endregion // DomainRoles
	}
	#endregion // Comment class

	#region ConditionState class
	/// <summary>
	/// Domain class ConditionState.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("dd475e1b-696d-4f77-a573-3f39fa3fd6c1")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.StateDiagrams.ConditionState.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.StateDiagrams.ConditionState.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class ConditionState : global::dorbevo.Modelling.StateDiagrams.FlowElement
	{
		/// <summary>ConditionState DomainClass id.</summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xDD475E1B, 0x696D, 0x4F77, 0xa5, 0x73, 0x3F, 0x39, 0xFA, 0x3F, 0xD6, 0xc1);
		
		/// <summary>
		/// ModelElement ElementFactory constructor. 
		/// </summary>
		/// <param name="partition">Partition where the element should be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public ConditionState(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>
		/// ModelElement Constructor. 
		/// </summary>
		/// <param name="store">Pre-loaded store.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public ConditionState(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartition : null, propertyAssignments)
		{
		}
	}
	#endregion // ConditionState class
}
