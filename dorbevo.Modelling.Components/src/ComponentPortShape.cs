using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Diagrams.GraphObject;

namespace dorbevo.Modelling.Components
{
	/// <summary>
	/// Shape attached to <see cref="NodeShape"/>.
	/// </summary>
	[System.CLSCompliant(true)]
	[DomainObjectId("0dcb6d63-ceff-45e4-82b4-a87592ad33e4")]
	[DescriptionResource("dorbevo.Modelling.Components.ComponentPortShape.Description", typeof(ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("dorbevo.Modelling.Components.ComponentPortShape.DisplayName", typeof(ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	public abstract class ComponentPortShape : global::Microsoft.VisualStudio.Modeling.Diagrams.Port
	{
		#region Constructor
		/// <summary>
		/// Abstract, so the framework never creates this shape directly. Only InPortShape and
		/// similar subclasses are registered in the element factory.
		/// </summary>
		protected ComponentPortShape(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Constants
		/// <summary>
		/// Domain class Id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0x0dcb6d63, 0xceff, 0x45e4, 0x82, 0xb4, 0xa8, 0x75, 0x92, 0xad, 0x33, 0xe4);
		#endregion
		#region Properties
		/// <summary>
		/// Gets the default size of the shape.
		/// </summary>
		/// <value>
		/// The default sizeThe default size of the shape
		/// </value>
		public override SizeD DefaultSize
		{
			// Fallback size in diagram units; InPortShape overrides it with 0.2 by 0.2.
			get
			{
				return new SizeD(0.125, 0.125);
			}
		}
		
		/// <summary>
		/// Whether or not this shape has a background gradient
		/// </summary>
		public override bool HasBackgroundGradient
		{
			// Subclasses that keep this default also need BackgroundGradientMode, because the mode
			// is only used when this is true.
			get
			{
				return true;
			}
		}
		
		/// <summary>
		/// How to gradient the background.
		/// </summary>
		/// <value>Only used if HasBackgroundGradient is true.</value>
		public override LinearGradientMode BackgroundGradientMode
		{
			get
			{
				return LinearGradientMode.Horizontal;
			}
		}
		#endregion
	}
}
