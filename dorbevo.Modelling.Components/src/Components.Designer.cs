using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.Components
{
	#region GeneralizationLink DSL definitions

	#region GeneralizationLink class

	[CLSCompliant(true)]
	[DomainObjectId("3021b4bd-f57f-4934-8646-cd2bf0ee2817")]
	[DisplayNameResource("dorbevo.Modelling.Components.GeneralizationLink.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.Components.GeneralizationLink.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	public partial class GeneralizationLink : global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	{
		#region Static fields

		static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet = null;
		static IList<ShapeField> shapeFields = null;
		static IList<Decorator> decorators = null;
		#endregion
	
		#region StyleSet
		/// <summary>
		/// Returns style information for the GeneralizationLink shape.
		/// </summary>
		protected override StyleSet ClassStyleSet
		{
			get
			{
				if (classStyleSet == null)
				{
					classStyleSet = this.CreateClassStyleSet();				
				}
				return classStyleSet;
			}
		}
		#endregion
	
		#region ShapeFields

		/// <summary>
		/// Returns a list containing each ShapeField in this shape.
		/// </summary>
		public override IList<ShapeField> ShapeFields
		{
			get
			{
				if (shapeFields == null)
				{
					shapeFields = this.CreateShapeFields();
				}
				return shapeFields;
			}
		}
		#endregion //ShapeFields

		#region PreInitialization
		/// <summary>
		/// Occurs when the Decorators are initialized.
		/// </summary>
		public static event EventHandler DecoratorsInitialized;
		#endregion //PreInitialization

		#region Decorators
		/// <summary>
		/// Returns a list containing all Decorators for this shape.
		/// </summary>
		public override IList<Decorator> Decorators
		{
			get
			{
				if (decorators == null)
				{
					decorators = this.CreateDecorators();
					if(DecoratorsInitialized != null)
						DecoratorsInitialized(this, EventArgs.Empty);
				}
				return decorators;
			}
		}
	
		/// <summary>
		/// Finds the Decorator associated with a given name
		/// </summary>
		/// <param name="decoratorName">The name of the Decorator to find.</param>
		/// <returns>The requested Decorator. null if no match or if Decorators has not been initialized.</returns>
		public static Decorator FindGeneralizationLinkDecorator(string decoratorName)
		{
			if(decorators == null)
				return null;
			return FindDecorator(decorators, decoratorName);
		}	
		#endregion //Decorators
	
		#region Construction
		/// <summary>
		/// Required by the Visualization and Modeling SDK designer infrastructure.
		/// </summary>
		/// <param name="store">Store in which this instance should be created</param>
		/// <param name="propertyAssignments">Optional property assignments for this instance</param>
		public GeneralizationLink(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartition : null, propertyAssignments)
		{
		}

		/// <summary>
		/// Required by the Visualization and Modeling SDK designer infrastructure.
		/// </summary>
		/// <param name="partition">Partition in which this instance should be created</param>
		/// <param name="propertyAssignments">Optional property assignments for this instance</param>
		public GeneralizationLink(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion

		#region GeneralizationLink domain class Id
		/// <summary>
		/// GeneralizationLink domain class Id.
		/// </summary>
		public static readonly new Guid DomainClassId = new Guid(0x3021b4bd, 0xf57f, 0x4934, 0x86, 0x46, 0xcd, 0x2b, 0xf0, 0xee, 0x28, 0x17);
	
		#endregion //GeneralizationLink domain class Id

		#region Initialize resources
		
		/// <summary>
		/// Called when the instance is initialized.
		/// </summary>
		protected override void InitializeInstanceResources()
		{
			base.InitializeInstanceResources();

			// Instance initialization code goes here.
			// Note that ShapeFields may not be initialized. 
			// Decorators have been initialized here, but should not be accessed until this method has returned.

			// Set the default decorator alignment on a LinkShape instance.
			// This can only be set for instances - setting it for a LinkShape defined in the .dsl file has no effect.
			// The default alignments are set here instead of the .dsl file
			// so that the alignment can be set to null if the alignment decorators are deleted in the DSL.
			SetDecorators(LinkDecorator.DecoratorHollowArrow , null, false);
		}
		#endregion
			
	}
	#endregion //GeneralizationLink

	#endregion

	#region CommentLink DSL definitions

	#region CommentLink class

	[DomainObjectId("298f10cb-a4de-4ea1-bd47-d8995c437c1a")]
	[DisplayNameResource("dorbevo.Modelling.Components.CommentLink.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.Components.CommentLink.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	public partial class CommentLink : global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	{
		#region Static fields

		static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet = null;
		static IList<ShapeField> shapeFields = null;
		static IList<Decorator> decorators = null;
		#endregion
	
		#region StyleSet
		/// <summary>
		/// Returns style information for the CommentLink shape.
		/// </summary>
		protected override StyleSet ClassStyleSet
		{
			get
			{
				if (classStyleSet == null)
				{
					classStyleSet = this.CreateClassStyleSet();				
				}
				return classStyleSet;
			}
		}
		#endregion
	
		#region ShapeFields

		/// <summary>
		/// Returns a list containing each ShapeField in this shape.
		/// </summary>
		public override IList<ShapeField> ShapeFields
		{
			get
			{
				if (shapeFields == null)
				{
					shapeFields = this.CreateShapeFields();
				}
				return shapeFields;
			}
		}
		#endregion //ShapeFields

		#region PreInitialization
		/// <summary>
		/// Occurs when the Decorators are initialized.
		/// </summary>
		public static event EventHandler DecoratorsInitialized;
		#endregion //PreInitialization

		#region Decorators
		/// <summary>
		/// Returns a list containing all Decorators for this shape.
		/// </summary>
		public override IList<Decorator> Decorators
		{
			get
			{
				if (decorators == null)
				{
					decorators = this.CreateDecorators();
					if(DecoratorsInitialized != null)
						DecoratorsInitialized(this, EventArgs.Empty);
				}
				return decorators;
			}
		}
	
		/// <summary>
		/// Finds the Decorator associated with a given name
		/// </summary>
		/// <param name="decoratorName">The name of the Decorator to find.</param>
		/// <returns>The requested Decorator. null if no match or if Decorators has not been initialized.</returns>
		public static Decorator FindCommentLinkDecorator(string decoratorName)
		{
			if(decorators == null)
				return null;
			return FindDecorator(decorators, decoratorName);
		}	
		#endregion //Decorators
	
		#region Initialize resources
		
		/// <summary>
		/// Called when the instance is initialized.
		/// </summary>
		protected override void InitializeResources(StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);

			#region Styles
			PenSettings connectionPen = new PenSettings();

			// Connectors have Pens that need to be defined at run-time.
			connectionPen.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Gray);
			classStyleSet.OverridePen(DiagramPens.ConnectionLineDecorator, connectionPen);
			
			connectionPen.DashStyle = global::System.Drawing.Drawing2D.DashStyle.Dot;
			classStyleSet.OverridePen(DiagramPens.ConnectionLine, connectionPen);

			#region ExtendedBrushes

			BrushSettings connectionDecoratorBrush = new BrushSettings();

			connectionDecoratorBrush.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Gray);
			classStyleSet.OverrideBrush(DiagramBrushes.ConnectionLineDecorator, connectionDecoratorBrush);

			#endregion //ExtendedBrushes

			#endregion //Styles
		}
		#endregion

		#region RoutingStyle
		/// <summary>
		/// Default routing style for the CommentLink shape.
		/// </summary>
		[CLSCompliant(false)]
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.GraphObject.VGRoutingStyle DefaultRoutingStyle
		{
			get
			{
				return global::Microsoft.VisualStudio.Modeling.Diagrams.GraphObject.VGRoutingStyle.VGRSCenterToCenter;
			}
		}
		#endregion

		#region Construction
		/// <summary>
		/// Required by the Visualization and Modeling SDK designer infrastructure.
		/// </summary>
		/// <param name="store">Store in which this instance should be created</param>
		/// <param name="propertyAssignments">Optional property assignments for this instance</param>
		public CommentLink(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartition : null, propertyAssignments)
		{
		}

		/// <summary>
		/// Required by the Visualization and Modeling SDK designer infrastructure.
		/// </summary>
		/// <param name="partition">Partition in which this instance should be created</param>
		/// <param name="propertyAssignments">Optional property assignments for this instance</param>
		public CommentLink(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion

		#region CommentLink domain class Id
		/// <summary>
		/// CommentLink domain class Id.
		/// </summary>
		public static readonly new Guid DomainClassId = new Guid(0x298f10cb, 0xa4de, 0x4ea1, 0xbd, 0x47, 0xd8, 0x99, 0x5c, 0x43, 0x7c, 0x1a);
	
		#endregion //CommentLink domain class Id
			
	}
	#endregion //CommentLink

	#endregion

	#region ConnectionBuilder

	public static partial class GeneralizationBuilder
	{
		
		/// <summary>
		/// Returns true if an element can be part of the Generalization relationship in the source role.
		/// </summary>
		/// <param name="candidate">An element that could be in the source role.</param>
		/// <returns>true for valid source candidate, false otherwise.</returns>
		public static bool CanAcceptSource(ModelElement candidate)
		{
			if (candidate == null)
			{
				return false;
			}
			
			if (candidate is global::dorbevo.Modelling.Components.Component)
			{
				return true;
			}
		
		
			return false;
		}
		
		/// <summary>
		/// Returns true if an element can be part of the Generalization relationship in the target role.
		/// </summary>
		/// <param name="candidate">An element that could be in the target role.</param>
		/// <returns>true for valid target candidate, false otherwise.</returns>
		public static bool CanAcceptTarget(ModelElement candidate)
		{
			if (candidate == null)
			{
				return false;
			}
			
			if (candidate is global::dorbevo.Modelling.Components.Component)
			{
				return true;
			}
		
		
			return false;
		}
		
		/// <summary>
		/// Returns true if a combination of two elements can be part of the Generalization relationship.
		/// </summary>
		/// <param name="candidateSource">An element that could be in the source role.</param>
		/// <param name="candidateTarget">An element that could be in the target role.</param>
		/// <returns>true for valid source/target pairing, false otherwise.</returns>
		public static bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget)
		{
			if (candidateSource == null)
			{
				if (candidateTarget != null)
				{
					throw new ArgumentNullException("candidateSource");
				}
			
				return false;
			}
			
			bool result = CanAcceptSource(candidateSource);
			
			if (!result)
			{
				return false;
			}
			
			if (candidateTarget == null)
			{
				return true;
			}
		
			if (candidateSource is global::dorbevo.Modelling.Components.Component && candidateTarget is global::dorbevo.Modelling.Components.Component)
			{
				global::dorbevo.Modelling.Components.Component src = (global::dorbevo.Modelling.Components.Component)(candidateSource);
				global::dorbevo.Modelling.Components.Component tgt = (global::dorbevo.Modelling.Components.Component)(candidateTarget);
				
				// Evaluate multiplicity of target role
				if (tgt == null)
				{
					return false;
				}

				if (global::dorbevo.Modelling.Components.Generalization.GetLinkToSuperclass(tgt) != null)
				{
					// A new link could not be created because the target instance is full.
					return false;
				}
				
				// NO duplicate Link instances
				if (tgt == null || src == null) return false;
				if (global::dorbevo.Modelling.Components.Generalization.GetLinks(src, tgt).Count > 0)
				{
					return false;
				}		
			
				return true;
			}
			
			return false;
		}
		
		/// <summary>
		/// Return the <see cref="global::dorbevo.Modelling.Components.Generalization"/> relationship between two elements.
		/// </summary>
		/// <param name="source">An element in the source role.</param>
		/// <param name="target">An element in the target role.</param>
		/// <returns>A new ElementLink.</returns>
		public static global::Microsoft.VisualStudio.Modeling.ElementLink Connect(ModelElement source, ModelElement target)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}
			if (target == null)
			{
				throw new ArgumentNullException("target");
			}
			if (CanAcceptSourceAndTarget(source, target) && source is global::dorbevo.Modelling.Components.Component && target is global::dorbevo.Modelling.Components.Component)
			{
				global::dorbevo.Modelling.Components.Component src = (global::dorbevo.Modelling.Components.Component)(source);
				global::dorbevo.Modelling.Components.Component tgt = (global::dorbevo.Modelling.Components.Component)(target);
									
				ElementLink link = new global::dorbevo.Modelling.Components.Generalization( src, tgt );
				if (DomainClassInfo.HasNameProperty(link))
				{
					DomainClassInfo.SetUniqueName(link);
				}
				
				return link;
			}
			throw new InvalidOperationException();
		}
	}

	#endregion //ConnectionBuilder

	#region ConnectionBuilder

	public static partial class CommentReferencesSubjectsBuilder
	{
		
		/// <summary>
		/// Returns true if an element can be part of the CommentReferencesSubjects relationship in the source role.
		/// </summary>
		/// <param name="candidate">An element that could be in the source role.</param>
		/// <returns>true for valid source candidate, false otherwise.</returns>
		public static bool CanAcceptSource(ModelElement candidate)
		{
			if (candidate == null)
			{
				return false;
			}
			
			if (candidate is global::dorbevo.Modelling.Components.Comment)
			{
				return true;
			}
		
		
			return false;
		}
		
		/// <summary>
		/// Returns true if an element can be part of the CommentReferencesSubjects relationship in the target role.
		/// </summary>
		/// <param name="candidate">An element that could be in the target role.</param>
		/// <returns>true for valid target candidate, false otherwise.</returns>
		public static bool CanAcceptTarget(ModelElement candidate)
		{
			if (candidate == null)
			{
				return false;
			}
			
			if (candidate is global::dorbevo.Modelling.Components.Commentable)
			{
				return true;
			}
		
		
			return false;
		}
		
		/// <summary>
		/// Returns true if a combination of two elements can be part of the CommentReferencesSubjects relationship.
		/// </summary>
		/// <param name="candidateSource">An element that could be in the source role.</param>
		/// <param name="candidateTarget">An element that could be in the target role.</param>
		/// <returns>true for valid source/target pairing, false otherwise.</returns>
		public static bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget)
		{
			if (candidateSource == null)
			{
				if (candidateTarget != null)
				{
					throw new ArgumentNullException("candidateSource");
				}
			
				return false;
			}
			
			bool result = CanAcceptSource(candidateSource);
			
			if (!result)
			{
				return false;
			}
			
			if (candidateTarget == null)
			{
				return true;
			}
		
			if (candidateSource is global::dorbevo.Modelling.Components.Comment && candidateTarget is global::dorbevo.Modelling.Components.Commentable)
			{
				global::dorbevo.Modelling.Components.Comment src = (global::dorbevo.Modelling.Components.Comment)(candidateSource);
				global::dorbevo.Modelling.Components.Commentable tgt = (global::dorbevo.Modelling.Components.Commentable)(candidateTarget);
				
				// NO duplicate Link instances
				if (tgt == null || src == null) return false;
				if (global::dorbevo.Modelling.Components.CommentReferencesSubjects.GetLinks(src, tgt).Count > 0)
				{
					return false;
				}		
			
				return true;
			}
			
			return false;
		}
		
		/// <summary>
		/// Return the <see cref="global::dorbevo.Modelling.Components.CommentReferencesSubjects"/> relationship between two elements.
		/// </summary>
		/// <param name="source">An element in the source role.</param>
		/// <param name="target">An element in the target role.</param>
		/// <returns>A new ElementLink.</returns>
		public static global::Microsoft.VisualStudio.Modeling.ElementLink Connect(ModelElement source, ModelElement target)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}
			if (target == null)
			{
				throw new ArgumentNullException("target");
			}
			if (CanAcceptSourceAndTarget(source, target) && source is global::dorbevo.Modelling.Components.Comment && target is global::dorbevo.Modelling.Components.Commentable)
			{
				global::dorbevo.Modelling.Components.Comment src = (global::dorbevo.Modelling.Components.Comment)(source);
				global::dorbevo.Modelling.Components.Commentable tgt = (global::dorbevo.Modelling.Components.Commentable)(target);
									
				ElementLink link = new global::dorbevo.Modelling.Components.CommentReferencesSubjects( src, tgt );
				if (DomainClassInfo.HasNameProperty(link))
				{
					DomainClassInfo.SetUniqueName(link);
				}
				
				return link;
			}
			throw new InvalidOperationException();
		}
	}

	#endregion //ConnectionBuilder

	#region ConnectionBuilder

	public static partial class ComponentReferencesChildrenBuilder
	{
		
		/// <summary>
		/// Returns true if an element can be part of the ComponentReferencesChildren relationship in the source role.
		/// </summary>
		/// <param name="candidate">An element that could be in the source role.</param>
		/// <returns>true for valid source candidate, false otherwise.</returns>
		public static bool CanAcceptSource(ModelElement candidate)
		{
			if (candidate == null)
			{
				return false;
			}
			
			if (candidate is global::dorbevo.Modelling.Components.Component)
			{
				return true;
			}
		
		
			return false;
		}
		
		/// <summary>
		/// Returns true if an element can be part of the ComponentReferencesChildren relationship in the target role.
		/// </summary>
		/// <param name="candidate">An element that could be in the target role.</param>
		/// <returns>true for valid target candidate, false otherwise.</returns>
		public static bool CanAcceptTarget(ModelElement candidate)
		{
			if (candidate == null)
			{
				return false;
			}
			
			if (candidate is global::dorbevo.Modelling.Components.Component)
			{
				return true;
			}
		
		
			return false;
		}
		
		/// <summary>
		/// Returns true if a combination of two elements can be part of the ComponentReferencesChildren relationship.
		/// </summary>
		/// <param name="candidateSource">An element that could be in the source role.</param>
		/// <param name="candidateTarget">An element that could be in the target role.</param>
		/// <returns>true for valid source/target pairing, false otherwise.</returns>
		public static bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget)
		{
			if (candidateSource == null)
			{
				if (candidateTarget != null)
				{
					throw new ArgumentNullException("candidateSource");
				}
			
				return false;
			}
			
			bool result = CanAcceptSource(candidateSource);
			
			if (!result)
			{
				return false;
			}
			
			if (candidateTarget == null)
			{
				return true;
			}
		
			if (candidateSource is global::dorbevo.Modelling.Components.Component && candidateTarget is global::dorbevo.Modelling.Components.Component)
			{
				global::dorbevo.Modelling.Components.Component src = (global::dorbevo.Modelling.Components.Component)(candidateSource);
				global::dorbevo.Modelling.Components.Component tgt = (global::dorbevo.Modelling.Components.Component)(candidateTarget);
				
				// Evaluate multiplicity of target role
				if (tgt == null)
				{
					return false;
				}

				if (global::dorbevo.Modelling.Components.ComponentReferencesChildren.GetLinkToParent(tgt) != null)
				{
					// A new link could not be created because the target instance is full.
					return false;
				}
				
				// NO duplicate Link instances
				if (tgt == null || src == null) return false;
				if (global::dorbevo.Modelling.Components.ComponentReferencesChildren.GetLinks(src, tgt).Count > 0)
				{
					return false;
				}		
			
				return true;
			}
			
			return false;
		}
		
		/// <summary>
		/// Return the <see cref="global::dorbevo.Modelling.Components.ComponentReferencesChildren"/> relationship between two elements.
		/// </summary>
		/// <param name="source">An element in the source role.</param>
		/// <param name="target">An element in the target role.</param>
		/// <returns>A new ElementLink.</returns>
		public static global::Microsoft.VisualStudio.Modeling.ElementLink Connect(ModelElement source, ModelElement target)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}
			if (target == null)
			{
				throw new ArgumentNullException("target");
			}
			if (CanAcceptSourceAndTarget(source, target) && source is global::dorbevo.Modelling.Components.Component && target is global::dorbevo.Modelling.Components.Component)
			{
				global::dorbevo.Modelling.Components.Component src = (global::dorbevo.Modelling.Components.Component)(source);
				global::dorbevo.Modelling.Components.Component tgt = (global::dorbevo.Modelling.Components.Component)(target);
									
				ElementLink link = new global::dorbevo.Modelling.Components.ComponentReferencesChildren( src, tgt );
				if (DomainClassInfo.HasNameProperty(link))
				{
					DomainClassInfo.SetUniqueName(link);
				}
				
				return link;
			}
			throw new InvalidOperationException();
		}
	}

	#endregion //ConnectionBuilder

	// Connect action and ConnectionType classes

	#region ConnectionConnectAction

	internal partial class ConnectionConnectAction : global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectAction
	{
			#region Private members
			private global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectionType[] connectionTypes;
			#endregion //Private members

		#region Constructors
		/// <summary>
		/// Constructs a new ConnectionConnectAction for the given Diagram.
		/// </summary>
		public ConnectionConnectAction(global::Microsoft.VisualStudio.Modeling.Diagrams.Diagram diagram)
			: base(diagram, true)
		{
		}
		#endregion //Constructors

		#region Cursor
		/// <summary>
		/// Shows a "not allowed" cursor over shapes that cannot start a connection.
		/// </summary>
		public override global::System.Windows.Forms.Cursor GetCursor(global::System.Windows.Forms.Cursor currentCursor, DiagramClientView diagramClientView, PointD mousePosition)
		{
			if (this.MouseDownHitShape == null && currentCursor != global::System.Windows.Forms.Cursors.No)
			{
				DiagramHitTestInfo hitInfo = new DiagramHitTestInfo(diagramClientView);
				this.Diagram.DoHitTest(mousePosition, hitInfo);
				ShapeElement shape = hitInfo.HitDiagramItem.Shape;
				global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectionType connectionType = GetConnectionTypes(shape, null)[0];
				string warningString = string.Empty;
				if (!connectionType.CanCreateConnection(shape, null, ref warningString))
				{
					return global::System.Windows.Forms.Cursors.No;
				}
			}
			return base.GetCursor(currentCursor, diagramClientView, mousePosition);
		}
		#endregion //Cursor

		#region ConnectionTypes
		/// <summary>
		/// Returns the connection types supported by this action.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			if (this.connectionTypes == null)
			{
				this.connectionTypes = new global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectionType[] { new ConnectionConnectionType() };
			}
			return this.connectionTypes;
		}
		#endregion //ConnectionTypes
	
		#region ConnectionType class
		partial class ConnectionConnectionTypeBase : global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectionType
		{
			#region Constructor
			protected ConnectionConnectionTypeBase() {}
			#endregion //Constructor

			#region GetConnectorSourceShape
			/// <summary>
			/// Returns the original source that should be used to create a connection,
			/// given the specified source.
			/// </summary>
			/// <param name="shape">Current visible source.</param>
			/// <returns>Shape that should be used as the source shape when creating a connection.</returns>
			private static ShapeElement RemovePassThroughShapes(ShapeElement shape)
			{
				if (shape is global::Microsoft.VisualStudio.Modeling.Diagrams.Compartment)
				{
					return shape.ParentShape;
				}
				
				SwimlaneShape swimlane = shape as SwimlaneShape;
				if (swimlane != null && swimlane.ForwardDragDropToParent)
				{
					return shape.ParentShape;
				}
				
				return shape;
			}
			#endregion //GetConnectorSourceShape

			#region CanCreateConnection
			/// <summary>
			/// Gets a value indicating if a connection can be created between the specified source and target shapes
			/// </summary>
			/// <param name="sourceShapeElement">Shape that will be the source of the connection</param>
			/// <param name="targetShapeElement">Shape that will be the target of the connection</param>
			/// <param name="connectionWarning">Warning text about the connection</param>
			/// <returns>true if a connection can be created between the specified shapes</returns>
			public override bool CanCreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref string connectionWarning)
			{
				if (sourceShapeElement == null)
					throw new ArgumentNullException("sourceShapeElement");
					
				// Don't need the visual shape for this relationship. Use the model element if we can get it.
				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);

				ModelElement source = sourceShapeElement.ModelElement;
				if (source == null)
				{
					source = sourceShapeElement;
				}

				if (targetShapeElement == null)
				{
					return global::dorbevo.Modelling.Components.ConnectionBuilder.CanAcceptSource(source);
				}
				
				// Don't need the visual shape for this relationship. Use the model element if we can get it.
				targetShapeElement = RemovePassThroughShapes(targetShapeElement);

				ModelElement target = targetShapeElement.ModelElement;
				if (target == null)
				{
					target = targetShapeElement;
				}
				
				return global::dorbevo.Modelling.Components.ConnectionBuilder.CanAcceptSourceAndTarget(source, target);
			}
			#endregion //CanCreateConnection

			#region IsValidSourceAndTarget
			/// <summary>
			/// We need this connection type to allow Connectors to go from Connectors to Connectors
			/// </summary>
			/// <param name="sourceShapeElement">Source shape for new link.</param>
			/// <param name="targetShapeElement">Target shape for source link.</param>
			/// <returns>Default implementation always returns true</returns>
			public override bool IsValidSourceAndTarget(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
			{
				return true;
			}
			#endregion //IsValidSourceAndTarget

			#region CreateConnection
			/// <summary>
			/// Creates a new connection between the source and target.
			/// </summary>
			/// <param name="sourceShapeElement">Shape that will become the source of the connection.</param>
			/// <param name="targetShapeElement">Shape that will become the target of the connection.</param>
			/// <param name="paintFeedbackArgs">Ignored.</param>
			public override void CreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, PaintFeedbackArgs paintFeedbackArgs)
			{
				if (sourceShapeElement == null)
					throw new ArgumentNullException("sourceShapeElement");
				if (targetShapeElement == null)
					throw new ArgumentNullException("targetShapeElement");
					
				// convert shapes into context shapes.
				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
				targetShapeElement = RemovePassThroughShapes(targetShapeElement);
								
				ModelElement source = sourceShapeElement.ModelElement;
				if (source == null)
				{
					source = sourceShapeElement;
				}
				
				ModelElement target = targetShapeElement.ModelElement;
				if (target == null)
				{
					target = targetShapeElement;
				}
								
				global::dorbevo.Modelling.Components.ConnectionBuilder.Connect(source, target);
			}
			#endregion //CreateConnection
		}
		private partial class ConnectionConnectionType : ConnectionConnectionTypeBase
		{
			public ConnectionConnectionType() {}
		}
		#endregion
	}

	#endregion ConnectionConnectAction


	#region GeneralizationConnectAction

	internal partial class GeneralizationConnectAction : global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectAction
	{
			#region Private members
			private global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectionType[] connectionTypes;
			#endregion //Private members

		#region Constructors
		/// <summary>
		/// Constructs a new GeneralizationConnectAction for the given Diagram.
		/// </summary>
		public GeneralizationConnectAction(global::Microsoft.VisualStudio.Modeling.Diagrams.Diagram diagram)
			: base(diagram, true)
		{
		}
		#endregion //Constructors

		#region Cursor
		/// <summary>
		/// Shows a "not allowed" cursor over shapes that cannot start a connection.
		/// </summary>
		public override global::System.Windows.Forms.Cursor GetCursor(global::System.Windows.Forms.Cursor currentCursor, DiagramClientView diagramClientView, PointD mousePosition)
		{
			if (this.MouseDownHitShape == null && currentCursor != global::System.Windows.Forms.Cursors.No)
			{
				DiagramHitTestInfo hitInfo = new DiagramHitTestInfo(diagramClientView);
				this.Diagram.DoHitTest(mousePosition, hitInfo);
				ShapeElement shape = hitInfo.HitDiagramItem.Shape;
				global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectionType connectionType = GetConnectionTypes(shape, null)[0];
				string warningString = string.Empty;
				if (!connectionType.CanCreateConnection(shape, null, ref warningString))
				{
					return global::System.Windows.Forms.Cursors.No;
				}
			}
			return base.GetCursor(currentCursor, diagramClientView, mousePosition);
		}
		#endregion //Cursor

		#region ConnectionTypes
		/// <summary>
		/// Returns the connection types supported by this action.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			if (this.connectionTypes == null)
			{
				this.connectionTypes = new global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectionType[] { new GeneralizationConnectionType() };
			}
			return this.connectionTypes;
		}
		#endregion //ConnectionTypes
	
		#region ConnectionType class
		partial class GeneralizationConnectionTypeBase : global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectionType
		{
			#region Constructor
			protected GeneralizationConnectionTypeBase() {}
			#endregion //Constructor

			#region GetConnectorSourceShape
			/// <summary>
			/// Returns the original source that should be used to create a connection,
			/// given the specified source.
			/// </summary>
			/// <param name="shape">Current visible source.</param>
			/// <returns>Shape that should be used as the source shape when creating a connection.</returns>
			private static ShapeElement RemovePassThroughShapes(ShapeElement shape)
			{
				if (shape is global::Microsoft.VisualStudio.Modeling.Diagrams.Compartment)
				{
					return shape.ParentShape;
				}
				
				SwimlaneShape swimlane = shape as SwimlaneShape;
				if (swimlane != null && swimlane.ForwardDragDropToParent)
				{
					return shape.ParentShape;
				}
				
				return shape;
			}
			#endregion //GetConnectorSourceShape

			#region CanCreateConnection
			/// <summary>
			/// Gets a value indicating if a connection can be created between the specified source and target shapes
			/// </summary>
			/// <param name="sourceShapeElement">Shape that will be the source of the connection</param>
			/// <param name="targetShapeElement">Shape that will be the target of the connection</param>
			/// <param name="connectionWarning">Warning text about the connection</param>
			/// <returns>true if a connection can be created between the specified shapes</returns>
			public override bool CanCreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref string connectionWarning)
			{
				if (sourceShapeElement == null)
					throw new ArgumentNullException("sourceShapeElement");
					
				// Don't need the visual shape for this relationship. Use the model element if we can get it.
				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);

				ModelElement source = sourceShapeElement.ModelElement;
				if (source == null)
				{
					source = sourceShapeElement;
				}

				if (targetShapeElement == null)
				{
					return global::dorbevo.Modelling.Components.GeneralizationBuilder.CanAcceptTarget(source);
				}
				
				// Don't need the visual shape for this relationship. Use the model element if we can get it.
				targetShapeElement = RemovePassThroughShapes(targetShapeElement);

				ModelElement target = targetShapeElement.ModelElement;
				if (target == null)
				{
					target = targetShapeElement;
				}
				
				return global::dorbevo.Modelling.Components.GeneralizationBuilder.CanAcceptSourceAndTarget(target, source);
			}
			#endregion //CanCreateConnection

			#region IsValidSourceAndTarget
			/// <summary>
			/// We need this connection type to allow Connectors to go from Connectors to Connectors
			/// </summary>
			/// <param name="sourceShapeElement">Source shape for new link.</param>
			/// <param name="targetShapeElement">Target shape for source link.</param>
			/// <returns>Default implementation always returns true</returns>
			public override bool IsValidSourceAndTarget(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
			{
				return true;
			}
			#endregion //IsValidSourceAndTarget

			#region CreateConnection
			/// <summary>
			/// Creates a new connection between the source and target.
			/// </summary>
			/// <param name="sourceShapeElement">Shape that will become the source of the connection.</param>
			/// <param name="targetShapeElement">Shape that will become the target of the connection.</param>
			/// <param name="paintFeedbackArgs">Ignored.</param>
			public override void CreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, PaintFeedbackArgs paintFeedbackArgs)
			{
				if (sourceShapeElement == null)
					throw new ArgumentNullException("sourceShapeElement");
				if (targetShapeElement == null)
					throw new ArgumentNullException("targetShapeElement");
					
				// convert shapes into context shapes.
				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
				targetShapeElement = RemovePassThroughShapes(targetShapeElement);
								
				ModelElement source = sourceShapeElement.ModelElement;
				if (source == null)
				{
					source = sourceShapeElement;
				}
				
				ModelElement target = targetShapeElement.ModelElement;
				if (target == null)
				{
					target = targetShapeElement;
				}
								
				global::dorbevo.Modelling.Components.GeneralizationBuilder.Connect(target, source);
			}
			#endregion //CreateConnection
		}
		private partial class GeneralizationConnectionType : GeneralizationConnectionTypeBase
		{
			public GeneralizationConnectionType() {}
		}
		#endregion
	}

	#endregion GeneralizationConnectAction
}
