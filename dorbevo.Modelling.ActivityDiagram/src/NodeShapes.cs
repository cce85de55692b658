/*
 * Defines the activity diagram's node shapes: a comment box, a synchronization bar and three
 * shapes drawn as a single resource image. The comment box builds one field list and one decorator
 * list, stores them in static fields and hands the same lists to every instance. It raises
 * DecoratorsInitialized the first time its decorators are built, so a listener can bind the
 * "Comment" decorator. The sync bar paints its background black and returns a fresh bounds rule on
 * each read. Each image shape names a resource key, and the shared base class loads the image for
 * that key.
 */
namespace dorbevo.Modelling.ActivityDiagram
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using DslDesign = Microsoft.VisualStudio.Modeling.Design;

	/// <summary>
	/// The box of a Comment: its text decorator "Comment" shows the comment's Description.
	/// </summary>
	[CLSCompliant(true)]
	[DslDesign::DisplayNameResource("dorbevo.Modelling.ActivityDiagram.CommentBoxShape.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DslDesign::DescriptionResource("dorbevo.Modelling.ActivityDiagram.CommentBoxShape.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DomainObjectId("ec631c75-7b22-4c82-8efd-53d525fed435")]
	public class CommentBoxShape : NodeShape
	{
		#region Constructor
		/// <summary>
		/// Places the shape in the store's default partition; a null store is passed on as a null
		/// partition.
		/// </summary>
		public CommentBoxShape(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		public CommentBoxShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion

		#region Constants
		/// <summary>
		/// Same value as the DomainObjectId attribute, written as its parts; the two must stay
		/// equal.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0xec631c75, 0x7b22, 0x4c82, 0x8e, 0xfd, 0x53, 0xd5, 0x25, 0xfe, 0xd4, 0x35);
		#endregion

		#region Properties
		public override IList<ShapeField> ShapeFields
		{
			get
			{
				// The field list is static, so the first comment box builds it and every later
				// instance returns that same list.
				if (shapeFields == null)
				{
					// Building the list goes through the InitializeShapeFields override below,
					// which adds the "Comment" field.
					shapeFields = base.CreateShapeFields();
				}
				return shapeFields;
			}
		}

		/// <summary>
		/// Raised once, when the decorators shared by all comment boxes are made; the diagram's
		/// decorator map binds "Comment" to the Description then.
		/// </summary>
		public static event EventHandler DecoratorsInitialized;

		public override IList<Decorator> Decorators
		{
			get
			{
				// Like the fields, the decorators are static and are built only once for all
				// comment boxes.
				if (decorators == null)
				{
					decorators = base.CreateDecorators();
					// The event fires only on this first build, so a handler subscribed after any
					// comment box has read Decorators is never called.
					if (DecoratorsInitialized != null)
					{
						DecoratorsInitialized(this, EventArgs.Empty);
					}
				}
				return decorators;
			}
		}

		public override SizeD DefaultSize
		{
			// A comment box starts 1.25 wide and 0.75 high, wider than tall to leave room for
			// text.
			get { return new SizeD(1.25, 0.75); }
		}
		#endregion

		#region Shape fields and decorators
		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
			// The name "Comment" is the key InitializeDecorators looks up; renaming it here means
			// renaming it there too.
			TextField commentTextField = new TextField("Comment");
			// Shows the resource text "CommentBoxShapeCommentDefaultText" until the field has a
			// value of its own.
			commentTextField.DefaultText = ActivityDomainModel.SingletonResourceManager.GetString("CommentBoxShapeCommentDefaultText");
			// Lets the text field take focus so the comment can be selected and edited on the
			// shape.
			commentTextField.DefaultFocusable = true;
			// Marks the field invisible to accessibility clients.
			commentTextField.DefaultAccessibleState = AccessibleStates.Invisible;
			shapeFields.Add(commentTextField);
		}

		protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			// Finds the field added in InitializeShapeFields by its name, so that field must be
			// added before this runs.
			ShapeField commentShapeField = ShapeElement.FindShapeField(shapeFields, "Comment");
			// Centres the comment text in the box with no offset.
			decorators.Add(new ShapeDecorator(commentShapeField, ShapeDecoratorPosition.Center, PointD.Empty));
		}
		#endregion

		#region Class fields
		/// <summary>
		/// Static, so they hold one list each for every comment box rather than one per shape.
		/// </summary>
		private static IList<ShapeField> shapeFields;
		private static IList<Decorator> decorators;
		#endregion
	}

	/// <summary>
	/// The synchronization bar; its bounds rule keeps it a thin bar.
	/// </summary>
	[CLSCompliant(true)]
	[DslDesign::DisplayNameResource("dorbevo.Modelling.ActivityDiagram.SyncBarShape.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DslDesign::DescriptionResource("dorbevo.Modelling.ActivityDiagram.SyncBarShape.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DomainObjectId("b9854841-e81b-4416-936c-db3b8a84d90c")]
	public class SyncBarShape : NodeShape
	{
		#region Constructor
		/// <summary>
		/// As for the comment box, a null store becomes a null partition passed to the other
		/// constructor.
		/// </summary>
		public SyncBarShape(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		public SyncBarShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion

		#region Constants
		/// <summary>
		/// Matches the DomainObjectId attribute above.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0xb9854841, 0xe81b, 0x4416, 0x93, 0x6c, 0xdb, 0x3b, 0x8a, 0x84, 0xd9, 0x0c);
		#endregion

		#region Properties
		public override SizeD DefaultSize
		{
			// One unit long and 0.1 thick, the same thickness the bounds rule keeps when the bar
			// is resized.
			get { return new SizeD(1.0, 0.1); }
		}

		/// <summary>
		/// Keeps the shorter side of the bar at 0.1 whatever size it is given.
		/// </summary>
		public override BoundsRules BoundsRules
		{
			// A new rule object is made each time this property is read.
			get { return new SyncBarBoundsRule(); }
		}

		protected override void InitializeResources(StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			// Fills the bar with black in place of the default shape background brush.
			BrushSettings brushSettings = new BrushSettings();
			brushSettings.Color = Color.FromKnownColor(KnownColor.Black);
			// The override goes on the class style set, so every sync bar is drawn black.
			classStyleSet.OverrideBrush(DiagramBrushes.ShapeBackground, brushSettings);
		}
		#endregion
	}

	/// <summary>
	/// Base of the shapes drawn as one image from the domain model's resources.
	/// </summary>
	public abstract class ActivityImageShape : ImageShape
	{
		/// <summary>
		/// Shared constructor for the three image shapes below; each passes its partition and
		/// property assignments on unchanged.
		/// </summary>
		protected ActivityImageShape(Partition partition, PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>
		/// Resource key of the shape's image.
		/// </summary>
		protected abstract string ImageResourceName { get; }

		protected override Image Image
		{
			get
			{
				// The key from the subclass is looked up again every time Image is read, so a
				// changed resource shows without rebuilding the shape.
				return ImageHelper.GetImage(ActivityDomainModel.SingletonResourceManager.GetObject(this.ImageResourceName));
			}
		}
	}

	/// <summary>
	/// The diamond of a MergeBranch.
	/// </summary>
	[CLSCompliant(true)]
	[DslDesign::DisplayNameResource("dorbevo.Modelling.ActivityDiagram.MergeBranchShape.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DslDesign::DescriptionResource("dorbevo.Modelling.ActivityDiagram.MergeBranchShape.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DomainObjectId("70005ccf-37c7-460e-b76e-f700f4d55dd8")]
	public class MergeBranchShape : ActivityImageShape
	{
		/// <summary>
		/// Matches the DomainObjectId attribute above.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0x70005ccf, 0x37c7, 0x460e, 0xb7, 0x6e, 0xf7, 0x00, 0xf4, 0xd5, 0x5d, 0xd8);

		public MergeBranchShape(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		public MergeBranchShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		public override SizeD DefaultSize
		{
			// The diamond is 0.4 square, a little larger than the 0.3 start and end circles.
			get { return new SizeD(0.4, 0.4); }
		}

		protected override string ImageResourceName
		{
			// Must name an entry in the domain model's resources; a wrong key gives no image to
			// draw.
			get { return "MergeBranchShapeImage"; }
		}
	}

	/// <summary>
	/// The filled circle of a StartPoint.
	/// </summary>
	[CLSCompliant(true)]
	[DslDesign::DisplayNameResource("dorbevo.Modelling.ActivityDiagram.StartShape.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DslDesign::DescriptionResource("dorbevo.Modelling.ActivityDiagram.StartShape.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DomainObjectId("e9f139e5-55e4-467a-8a15-b93813479fdc")]
	public class StartShape : ActivityImageShape
	{
		/// <summary>
		/// Matches the DomainObjectId attribute above.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0xe9f139e5, 0x55e4, 0x467a, 0x8a, 0x15, 0xb9, 0x38, 0x13, 0x47, 0x9f, 0xdc);

		public StartShape(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		public StartShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		public override SizeD DefaultSize
		{
			// Start and end points share the same 0.3 by 0.3 size.
			get { return new SizeD(0.3, 0.3); }
		}

		protected override string ImageResourceName
		{
			// Resource key of the start point's image.
			get { return "StartShapeImage"; }
		}
	}

	/// <summary>
	/// The ringed circle of an EndPoint.
	/// </summary>
	[CLSCompliant(true)]
	[DslDesign::DisplayNameResource("dorbevo.Modelling.ActivityDiagram.EndShape.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DslDesign::DescriptionResource("dorbevo.Modelling.ActivityDiagram.EndShape.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DomainObjectId("a744f41f-562c-4a1d-809b-ef16295b76a7")]
	public class EndShape : ActivityImageShape
	{
		/// <summary>
		/// Matches the DomainObjectId attribute above.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0xa744f41f, 0x562c, 0x4a1d, 0x80, 0x9b, 0xef, 0x16, 0x29, 0x5b, 0x76, 0xa7);

		public EndShape(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		public EndShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		public override SizeD DefaultSize
		{
			// The same size as StartShape, so both ends of a flow look alike.
			get { return new SizeD(0.3, 0.3); }
		}

		protected override string ImageResourceName
		{
			// Resource key of the end point's image.
			get { return "EndShapeImage"; }
		}
	}
}
