using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
namespace dorbevo.Modelling.ClassDiagrams {
	#region AssociationClassConnector
	/// <summary>
	/// DomainModel: Class Diagrams
	/// DomainClass: dorbevo.Modelling.ClassDiagrams.AssociationClassConnector
	/// Base class: Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	/// Custom root element: no
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("5AFA176C-15FF-495a-9F53-C7AA3040415E")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ClassDiagrams.AssociationClassConnector.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ClassDiagrams.AssociationClassConnector.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class AssociationClassConnector : global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	{
		/// <summary>
		/// Shared by every AssociationClassConnector instance: the style set is built once for the
		/// class and reused, so pens and brushes set in InitializeResources apply to all links of
		/// this type.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;
		/// <summary>
		/// Cached per class on first read of ShapeFields; it stays null until then.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;
		/// <summary>
		/// Cached per class on first read of Decorators. FindAssociationClassConnectorDecorator
		/// returns null until that first read has happened.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;

		#region Constructor, domain class Id
		/// <summary>
		/// AssociationClassConnector domain class id.
		/// </summary>
		public readonly static new global::System.Guid DomainClassId = new global::System.Guid(0x5afa176c, 0x15ff, 0x495a, 0x9f, 0x53, 0xc7, 0xaa, 0x30, 0x40, 0x41, 0x5e);
		/// <summary>
		/// AssociationClassConnector factory constructor, automatically registered with DomainDataDirectory
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public AssociationClassConnector(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// AssociationClassConnector factory constructor, automatically registered with DomainDataDirectory
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public AssociationClassConnector(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region CustomStorage

		#endregion
		#region Init
		/// <summary>
		/// Initializes resources when the class is first loaded.  This method is called after CreateClassStyleSet.
		/// Override this to load resources for drawing shape class (like pens).
		/// </summary>
		/// <param name="classStyleSet">The style set to add resources to.</param>
		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			// Base resources must be in place first, because the overrides below replace
			// individual entries in the set the base just filled.
			base.InitializeResources(classStyleSet);

			// specify custom colors/pens for this link type
			global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings decoratorPenSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings();
			// The same color is used for the line, the arrowhead outline and the arrowhead fill,
			// so all three read as one object.
			decoratorPenSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.DarkGray);
			// This override is registered before DashStyle is changed below, so the decorator
			// outline keeps the default solid style. Moving the DashStyle assignment above this
			// call would dash the arrowhead outline too.
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLineDecorator, decoratorPenSettings);

			// The settings object is reused, so from here on only the connection line picks up the
			// dash; the decorator pen has already been overridden.
			decoratorPenSettings.DashStyle = global::System.Drawing.Drawing2D.DashStyle.Dash;
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLine, decoratorPenSettings);

			// also override the decorator brush, since we would like the
			// decorators to not appear to be selected.  To do this, we override the brush.
			global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings decoratorBrushSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			// Must match the pen color above, or filled decorators would show a fill that differs
			// from their outline.
			decoratorBrushSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.DarkGray);
			classStyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ConnectionLineDecorator, decoratorBrushSettings);

		}
		#endregion
		/// <summary>
		/// The style set associated with this shape type.  StyleSets determine how shapes are drawn.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				// The null check and assignment are not synchronized; the first reader creates the
				// set and later readers get the same instance.
				if (classStyleSet == null)
				{
					// CreateClassStyleSet ends up calling InitializeResources, so the overrides
					// above are applied exactly once per class.
					classStyleSet = CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}
		/// <summary>
		/// Returns a list of ShapeFieldss that define how labels are displayed on this shape
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				if (shapeFields == null)
				{
					// Uses the base field list unchanged; this link adds no labels of its own.
					shapeFields = base.CreateShapeFields();
				}
				return shapeFields;
			}
		}

		// Wait until we know which instance of Decorators to return before raising the event
		public static event EventHandler DecoratorsInitialized;
		/// <summary>See <see cref="Decorators" />.</summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				// Get the element list
				if (decorators == null)
				{
					// The list is assigned before the event is raised, so handlers that read
					// Decorators or call the Find helper see the new list instead of creating
					// another one.
					decorators = base.CreateDecorators();
					// The event fires only once per class, on the first read, and the sender is
					// whichever instance happened to trigger it. Handlers added after that never
					// run for this class.
					if (DecoratorsInitialized != null)
					{
						DecoratorsInitialized(this, EventArgs.Empty);
					}
				}
				return decorators;
			}
		}
		/// <summary>
		/// Helper method to find a named Decorator on the shape
		/// </summary>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindAssociationClassConnectorDecorator(string decoratorName)
		{
			// Static lookup over the shared cache; it never creates the list, so a name lookup
			// before any shape has read Decorators yields null.
			if (decorators != null)
			{
				return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName);
			}
			return null;
		}
	}
	#endregion
	#region GeneralizationConnector
	/// <summary>
	/// DomainModel: Class Diagrams
	/// DomainClass: dorbevo.Modelling.ClassDiagrams.GeneralizationConnector
	/// Base class: Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	/// Custom root element: no
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("e064a791-62cb-4f09-b98e-f611154d995e")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ClassDiagrams.GeneralizationConnector.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ClassDiagrams.GeneralizationConnector.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class GeneralizationConnector : global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	{
		/// <summary>
		/// Static, so one style set serves every GeneralizationConnector. Changing a pen here
		/// changes every generalization link on every diagram.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;
		/// <summary>
		/// Filled lazily by ShapeFields; null until the first read.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;
		/// <summary>
		/// Filled lazily by Decorators; null until the first read, which also raises
		/// DecoratorsInitialized.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;

		#region Constructor, domain class Id
		/// <summary>
		/// GeneralizationConnector domain class id.
		/// </summary>
		public readonly static new global::System.Guid DomainClassId = new global::System.Guid(0xe064a791u, 0x62cb, 0x4f09, 0xb9, 0x8e, 0xf6, 0x11, 0x15, 0x4d, 0x99, 0x5e);
		/// <summary>
		/// GeneralizationConnector factory constructor, automatically registered with DomainDataDirectory
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public GeneralizationConnector(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// GeneralizationConnector factory constructor, automatically registered with DomainDataDirectory
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public GeneralizationConnector(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region CustomStorage

		#endregion
		#region Init
		/// <summary>
		/// Initializes resources when the class is first loaded.  This method is called after CreateClassStyleSet.
		/// Override this to load resources for drawing shape class (like pens).
		/// </summary>
		/// <param name="classStyleSet">The style set to add resources to.</param>
		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			// Base resources first; the overrides below replace entries the base has just set.
			base.InitializeResources(classStyleSet);

			// specify custom colors/pens for this link type
			global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings decoratorPenSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings();
			// Gray, with no DashStyle change, so the generalization line stays solid. That solid
			// line is what sets it apart from the dashed implementation link, which uses the same
			// color.
			decoratorPenSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Gray);
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLineDecorator, decoratorPenSettings);
			// The same settings object is passed for the line and the decorator, so both get the
			// same color and style.
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLine, decoratorPenSettings);

			// also override the decorator brush, since we would like the
			// decorators to not appear to be selected.  To do this, we override the brush.
			global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings decoratorBrushSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			// The arrowhead fill brush matches the pen color so the decorator does not look
			// selected.
			decoratorBrushSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Gray);
			classStyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ConnectionLineDecorator, decoratorBrushSettings);

		}

		/// <summary>
		/// Initializes per-instance resources of each instance.  This method is called from the constructor.
		/// </summary>
		protected override void InitializeInstanceResources()
		{
			// The base sets its own per-instance defaults first; the decorator choice below must
			// come after it, or the base could replace it.
			base.InitializeInstanceResources();

			// set custom decorators to be used by this instance
			this.SetDecorators(global::Microsoft.VisualStudio.Modeling.Diagrams.LinkDecorator.DecoratorHollowArrow, null, false);
		}
		#endregion
		/// <summary>
		/// The style set associated with this shape type.  StyleSets determine how shapes are drawn.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				// Created once for the class and never reset afterwards.
				if (classStyleSet == null)
				{
					classStyleSet = CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}
		/// <summary>
		/// Returns a list of ShapeFieldss that define how labels are displayed on this shape
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				if (shapeFields == null)
				{
					// Base fields only; no labels are added for this link.
					shapeFields = base.CreateShapeFields();
				}
				return shapeFields;
			}
		}

		// Wait until we know which instance of Decorators to return before raising the event
		public static event EventHandler DecoratorsInitialized;
		/// <summary>See <see cref="Decorators" />.</summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				// Get the element list
				if (decorators == null)
				{
					// Assigned before the event is raised so handlers reading the list get this
					// instance.
					decorators = base.CreateDecorators();
					// Raised only on the first creation for the class; later instances and later
					// reads never raise it.
					if (DecoratorsInitialized != null)
					{
						DecoratorsInitialized(this, EventArgs.Empty);
					}
				}
				return decorators;
			}
		}
		/// <summary>
		/// Helper method to find a named Decorator on the shape
		/// </summary>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindGeneralizationConnectorDecorator(string decoratorName)
		{
			// Returns null until some instance has read Decorators, because this helper does not
			// build the list itself.
			if (decorators != null)
			{
				return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName);
			}
			return null;
		}
	}
	#endregion
	#region ImplementationConnector
	/// <summary>
	/// DomainModel: Class Diagrams
	/// DomainClass: dorbevo.Modelling.ClassDiagrams.ImplementationConnector
	/// Base class: Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	/// Custom root element: no
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("495f6b67-b7a5-4467-96f9-f5108838d252")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ClassDiagrams.ImplementationConnector.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ClassDiagrams.ImplementationConnector.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class ImplementationConnector : global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	{
		/// <summary>
		/// One style set per class, shared by all ImplementationConnector instances.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;
		/// <summary>
		/// Lazily filled on first read of ShapeFields.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;
		/// <summary>
		/// Lazily filled on first read of Decorators.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;

		#region Constructor, domain class Id
		/// <summary>
		/// ImplementationConnector domain class id.
		/// </summary>
		public readonly static new global::System.Guid DomainClassId = new global::System.Guid(0x495f6b67u, 0xb7a5, 0x4467, 0x96, 0xf9, 0xf5, 0x10, 0x88, 0x38, 0xd2, 0x52);
		/// <summary>
		/// ImplementationConnector factory constructor, automatically registered with DomainDataDirectory
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public ImplementationConnector(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// ImplementationConnector factory constructor, automatically registered with DomainDataDirectory
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public ImplementationConnector(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region CustomStorage

		#endregion
		#region Init
		/// <summary>
		/// Initializes resources when the class is first loaded.  This method is called after CreateClassStyleSet.
		/// Override this to load resources for drawing shape class (like pens).
		/// </summary>
		/// <param name="classStyleSet">The style set to add resources to.</param>
		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			// Base resources must exist before individual pens and brushes are replaced.
			base.InitializeResources(classStyleSet);

			// specify custom colors/pens for this link type
			global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings decoratorPenSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings();
			// Same gray as the generalization link; only the dashed line set below tells the two
			// apart.
			decoratorPenSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Gray);
			// Registered while the pen is still solid, so the arrowhead outline is drawn solid.
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLineDecorator, decoratorPenSettings);
			// Set after the decorator override on purpose: only the line below becomes dashed.
			// Swapping these two statements would also dash the arrowhead.
			decoratorPenSettings.DashStyle = global::System.Drawing.Drawing2D.DashStyle.Dash;
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLine, decoratorPenSettings);

			// also override the decorator brush, since we would like the
			// decorators to not appear to be selected.  To do this, we override the brush.
			global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings decoratorBrushSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			// The fill must match the pen color so the hollow arrow's fill area does not stand out
			// as selected.
			decoratorBrushSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Gray);
			classStyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ConnectionLineDecorator, decoratorBrushSettings);

		}

		/// <summary>
		/// Initializes per-instance resources of each instance.  This method is called from the constructor.
		/// </summary>
		protected override void InitializeInstanceResources()
		{
			// The base per-instance setup runs first so the decorator set below is not replaced.
			base.InitializeInstanceResources();

			// set custom decorators to be used by this instance
			this.SetDecorators(global::Microsoft.VisualStudio.Modeling.Diagrams.LinkDecorator.DecoratorHollowArrow, null, false);
		}
		#endregion
		/// <summary>
		/// The style set associated with this shape type.  StyleSets determine how shapes are drawn.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				// Built once and then reused for every instance of this class.
				if (classStyleSet == null)
				{
					classStyleSet = CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}
		/// <summary>
		/// Returns a list of ShapeFieldss that define how labels are displayed on this shape
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				if (shapeFields == null)
				{
					// No custom label fields; the base list is used as is.
					shapeFields = base.CreateShapeFields();
				}
				return shapeFields;
			}
		}

		// Wait until we know which instance of Decorators to return before raising the event
		public static event EventHandler DecoratorsInitialized;
		/// <summary>See <see cref="Decorators" />.</summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				// Get the element list
				if (decorators == null)
				{
					// The cache is set before notifying, so a handler calling
					// FindImplementationConnectorDecorator already finds entries.
					decorators = base.CreateDecorators();
					// Raised once per class, on first creation only.
					if (DecoratorsInitialized != null)
					{
						DecoratorsInitialized(this, EventArgs.Empty);
					}
				}
				return decorators;
			}
		}
		/// <summary>
		/// Helper method to find a named Decorator on the shape
		/// </summary>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindImplementationConnectorDecorator(string decoratorName)
		{
			// Null until the list has been built by a read of Decorators.
			if (decorators != null)
			{
				return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName);
			}
			return null;
		}
	}
	#endregion
	#region CommentConnector
	/// <summary>
	/// DomainModel: Class Diagrams
	/// DomainClass: dorbevo.Modelling.ClassDiagrams.CommentConnector
	/// Base class: Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	/// Custom root element: no
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("352FC17E-AB25-426d-914C-7418B4AEE484")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ClassDiagrams.CommentConnector.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ClassDiagrams.CommentConnector.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class CommentConnector : global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	{
		/// <summary>
		/// Shared style set for all CommentConnector instances.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;
		/// <summary>
		/// Filled on first read of ShapeFields.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;
		/// <summary>
		/// Filled on first read of Decorators; the Find helper depends on it.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;

		#region Constructor, domain class Id
		/// <summary>
		/// CommentConnector domain class id.
		/// </summary>
		public readonly static new global::System.Guid DomainClassId = new global::System.Guid(0x352fc17eu, 0xab25, 0x426d, 0x91, 0x4c, 0x74, 0x18, 0xb4, 0xae, 0xe4, 0x84);
		/// <summary>
		/// CommentConnector factory constructor, automatically registered with DomainDataDirectory
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public CommentConnector(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// CommentConnector factory constructor, automatically registered with DomainDataDirectory
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public CommentConnector(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region CustomStorage

		#endregion
		#region Init
		/// <summary>
		/// Initializes resources when the class is first loaded.  This method is called after CreateClassStyleSet.
		/// Override this to load resources for drawing shape class (like pens).
		/// </summary>
		/// <param name="classStyleSet">The style set to add resources to.</param>
		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			// Base resources first, then the overrides below.
			base.InitializeResources(classStyleSet);

			// specify custom colors/pens for this link type
			global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings decoratorPenSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings();
			// Brown keeps comment links visually separate from the gray and dark-gray type
			// relationships.
			decoratorPenSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Brown);
			// Registered before the dot style is applied, so any decorator outline stays solid.
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLineDecorator, decoratorPenSettings);
			// The reused settings object now carries the dot style, which only the line override
			// below receives.
			decoratorPenSettings.DashStyle = global::System.Drawing.Drawing2D.DashStyle.Dot;
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLine, decoratorPenSettings);

			// also override the decorator brush, since we would like the
			// decorators to not appear to be selected.  To do this, we override the brush.
			global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings decoratorBrushSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			// Fill matches the brown pen so decorators look the same whether or not the link is
			// selected.
			decoratorBrushSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Brown);
			classStyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ConnectionLineDecorator, decoratorBrushSettings);

		}
		#endregion
		/// <summary>
		/// The style set associated with this shape type.  StyleSets determine how shapes are drawn.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				// Created once per class and reused.
				if (classStyleSet == null)
				{
					classStyleSet = CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}
		/// <summary>
		/// Returns a list of ShapeFieldss that define how labels are displayed on this shape
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				if (shapeFields == null)
				{
					// Base fields only.
					shapeFields = base.CreateShapeFields();
				}
				return shapeFields;
			}
		}

		// Wait until we know which instance of Decorators to return before raising the event
		public static event EventHandler DecoratorsInitialized;
		/// <summary>See <see cref="Decorators" />.</summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				// Get the element list
				if (decorators == null)
				{
					// Assigned before raising the event so handlers read this instance.
					decorators = base.CreateDecorators();
					// Only the first read for the class raises the event.
					if (DecoratorsInitialized != null)
					{
						DecoratorsInitialized(this, EventArgs.Empty);
					}
				}
				return decorators;
			}
		}
		/// <summary>
		/// Helper method to find a named Decorator on the shape
		/// </summary>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindCommentConnectorDecorator(string decoratorName)
		{
			// Null until any CommentConnector has read Decorators.
			if (decorators != null)
			{
				return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName);
			}
			return null;
		}

		/// <summary>
		/// The overridden property's type is marked non-compliant here so the class-level
		/// CLSCompliant(true) attribute is not contradicted.
		/// </summary>
		[global::System.CLSCompliant(false)]
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.GraphObject.VGRoutingStyle DefaultRoutingStyle
		{
			get
			{
				// Comment links are drawn as straight lines between the ends, not with the base
				// routing style.
				return global::Microsoft.VisualStudio.Modeling.Diagrams.GraphObject.VGRoutingStyle.VGRS_Straight;
			}
		}
	}
	#endregion
	#region Comment
	/// <summary>
	/// DomainModel: Class Diagrams
	/// DomainClass: dorbevo.Modelling.ClassDiagrams.Comment
	/// Base class: Microsoft.VisualStudio.Modeling.ModelElement
	/// Custom root element: no
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("65257e6d-d946-4700-8def-0ff7d259933d")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ClassDiagrams.Comment.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ClassDiagrams.Comment.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class Comment : global::Microsoft.VisualStudio.Modeling.ModelElement
	{
		#region Constructor, domain class Id
		/// <summary>
		/// Comment domain class id.
		/// </summary>
		public readonly static global::System.Guid DomainClassId = new global::System.Guid(0x65257e6d, 0xd946, 0x4700, 0x8d, 0xef, 0xf, 0xf7, 0xd2, 0x59, 0x93, 0x3d);
		/// <summary>
		/// Comment factory constructor, automatically registered with DomainDataDirectory
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public Comment(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// Comment factory constructor, automatically registered with DomainDataDirectory
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public Comment(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Properties

		#region Text

		#region Text CustomStorage
		/// <summary>
		/// Starts as an empty string to match the DefaultValue("") attribute on Text, so a new
		/// comment shows no text and is not reported as changed from its default.
		/// </summary>
		private string textPropertyStorage = string.Empty;
		#endregion
		#region Text Value Handler
		/// <summary>
		/// Domain Property Id for Text.
		/// </summary>
		public static readonly global::System.Guid TextDomainPropertyId = new global::System.Guid(0x647338d7, 0x48fa, 0x45d3, 0x8c, 0xb7, 0x2e, 0x3d, 0x42, 0x6a, 0xe4, 0x64);
		/// <summary>
		/// One shared stateless handler reads and writes the storage field. Changes go through it
		/// so the store sees ValueChanging and ValueChanged.
		/// </summary>
		internal sealed class TextPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<Comment, string>
		{
			/// <summary>
			/// Private so that Instance is the only handler.
			/// </summary>
			private TextPropertyHandler() { }
			/// <summary>
			/// Singleton handler instance.
			/// </summary>
			public static readonly TextPropertyHandler Instance = new TextPropertyHandler();
			/// <summary>
			/// DomainPropertyId for Text.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId { [global::System.Diagnostics.DebuggerStepThrough] get { return TextDomainPropertyId; } }
			/// <summary>
			/// Get the property value for Text
			/// </summary>
			/// <param name="element">Comment instance.</param>
			/// <returns>Property value.</returns>
			public sealed override string GetValue(Comment element)
			{
				// A null element is rejected before its storage field is read.
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				return element.textPropertyStorage;
			}

			/// <summary>
			/// Set the property value for Text.
			/// </summary>
			/// <param name="element">Comment instance.</param>
			/// <param name="newValue">New property value.</param>
			public sealed override void SetValue(Comment element, string newValue)
			{
				// Checked before GetValue, which would throw the same exception anyway.
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				// The old value is read through the handler so the comparison and the change
				// notifications use the same value.
				string oldValue = GetValue(element);
				// Assigning an equal string does nothing and raises no change events. This is an
				// ordinal value comparison, so a change in letter case alone is still a change.
				if (newValue != oldValue)
				{
					// ValueChanging comes before the field is written and ValueChanged after it,
					// so listeners see the old value first and the new one last. Keep this order.
					ValueChanging(element, oldValue, newValue);
					// Null is stored as given, with no conversion to empty; readers of Text may
					// get null after such an assignment.
					element.textPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion
		/// <summary>
		/// Return value holder for Text.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("647338d7-48fa-45d3-8cb7-2e3d426ae464")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ClassDiagrams.Comment/Text.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ClassDiagrams.Comment/Text.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.ComponentModel.Editor(typeof(global::System.ComponentModel.Design.MultilineStringEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
		public string Text
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the field directly; reads raise no events.
				return textPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Writes go through the handler so change events fire; writing textPropertyStorage
				// directly would skip them.
				global::dorbevo.Modelling.ClassDiagrams.Comment.TextPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion
		#endregion
		#region Opposite role properties

		/// <summary>
		/// Opposite end for ModelRootHasCommentsDomainRole.ModelRoot
		/// </summary>
		public virtual global::dorbevo.Modelling.ClassDiagrams.ModelRoot ModelRoot
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Resolved from the ModelRootHasComments link each time. The cast gives null when
				// no root is linked.
				return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments.CommentDomainRoleId) as global::dorbevo.Modelling.ClassDiagrams.ModelRoot;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Setting this creates or replaces the link through the store rather than storing
				// a field, so it is subject to the store's rules for link changes.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments.CommentDomainRoleId, value);
			}
		}

		/// <summary>
		/// Opposite end for CommentsReferenceTypesDomainRole.Subjects collection.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelType> Subjects
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// A new collection wrapper is built on each read; it reflects the current
				// CommentsReferenceTypes links, and changes made through it add or remove those
				// links.
				return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelType>(this, global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes.CommentDomainRoleId);
			}
		}
		#endregion
	}
	#endregion
}
