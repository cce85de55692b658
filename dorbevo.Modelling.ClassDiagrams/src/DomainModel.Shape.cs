using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.ClassDiagrams
{
	// Instantiate the required base class attributes.
#pragma warning disable 1591
	[DomainObjectId("d0c877d2-1e92-4fc8-8c37-a3957aa5deb7")]
	[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.InterfaceShape.DisplayName", typeof(ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.ClassDiagrams.InterfaceShape.Description", typeof(ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
#pragma warning restore 1591
	[CLSCompliant(true)]
	public class InterfaceShape : CompartmentShape
	{
		/// <summary>
		/// InterfaceShape domain class Id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid("d0c877d2-1e92-4fc8-8c37-a3957aa5deb7");

		#region ElementShape implementation

		/// <summary>
		/// Every InterfaceShape shares this one style set, built on the first read of
		/// ClassStyleSet. It is separate from the ClassShape style set, so the two backgrounds
		/// differ.
		/// </summary>
		private static StyleSet classStyleSet; // Style set for this shape type.
		protected override StyleSet ClassStyleSet   // ElementShape implementation
		{
			get
			{
				if (classStyleSet == null)
				{
					classStyleSet = CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}
		#endregion
		
		#region ShapeElement Implementation

		/// <summary>
		/// The list of shape fields for this shape.
		/// </summary>
		private static IList<ShapeField> shapeFields;
		/// <summary>
		/// The list of shape fields for this shape.
		/// </summary>
		public override IList<ShapeField> ShapeFields
		{
			get
			{
				if (shapeFields == null)
				{
					shapeFields = CreateShapeFields();
				}
				return shapeFields;
			}
		}
		
		/// <summary>
		/// One static decorator list serves every InterfaceShape and is created on the first read
		/// of Decorators.
		/// </summary>
		private static IList<Decorator> decorators;
		
		/// <summary>
		/// Allow Automated VSIX Validation tests to access the Decorators list.
		/// </summary>
		public static event EventHandler DecoratorsInitialized;
		
		/// <summary>
		/// The list of decorators for this shape type.
		/// Gets a collection of decorators that are contained by the ShapeElement.
		/// </summary>
		/// <returns>Collection containing all the decorators for this shape type.</returns>
		public override IList<Decorator> Decorators
		{
			get
			{
				// Lazy initialize the list of child decorators.
				if (decorators == null)
				{
					decorators = CreateDecorators();

					// Allow Automated VSIX Validation tests to access the Decorators list.
					if (DecoratorsInitialized != null)
					{
						// This is raised only when the list is first created, with the triggering
						// instance as sender. Handlers attached later never run.
						DecoratorsInitialized(this, System.EventArgs.Empty);
					}
				}
				return decorators;
			}
		}
		/// <summary>
		/// Find the decorator with the specified name.
		/// </summary>
		/// <param name="decoratorName">The name of the Decorator to search for.</param>
		/// <returns>The decorator with the specified name, or null if no decorator with that name could be found.</returns>
		public static Decorator FindInterfaceShapeDecorator(string decoratorName)
		{
			// This returns null until some InterfaceShape has read Decorators, whatever name is
			// asked for.
			if (decorators == null)
			{
				return null;
			}
			else
			{
				return FindDecorator(decorators, decoratorName);
			}
		}

		/// <summary>
		/// Called when the shape is first initialized after being placed.
		/// The shape will already be fully configured by the base class.
		/// This method gives the shape designer an opportunity to check or 
		/// extend this configuration.
		/// </summary>
		public override void OnInitialize()
		{
			// The base configuration runs first so that host shapes are configured against a shape
			// that is already set up.
			base.OnInitialize();

			foreach (Decorator dec in this.Decorators)
			{
				if (dec.RequiresHost)
					dec.ConfigureHostShape(this);
			}
		}

		#endregion

		#region CompartmentShape overrides
		/// <summary>
		/// Gets the default size of interface shapes.
		/// </summary>
		/// <value>Default size of interface shapes.</value>
		public override SizeD DefaultSize
		{
			get
			{
				// Width is 1.5 and height is 0.5, in diagram world units, the same as class
				// shapes.
				return new SizeD(1.5, 0.5);
			}
		}

		/// <summary>
		/// Initialize the shape resources.
		/// </summary>
		/// <param name="classStyleSet">StyleSet to set resources in.</param>
		protected override void InitializeResources(StyleSet classStyleSet)
		{
			// The base call comes first so that the light gray background below overrides the
			// default brush.
			base.InitializeResources(classStyleSet);
			BrushSettings brushSettings = new BrushSettings();
			brushSettings.Color = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.LightGray);
			classStyleSet.OverrideBrush(DiagramBrushes.ShapeBackground, brushSettings);
		}
		/// <summary>
		/// Check for background gradient and mode.
		/// </summary>
		public override bool HasBackgroundGradient
		{
			get
			{
				return true;
			}
		}
		/// <summary>
		/// Background gradient mode.
		/// </summary>
		public override LinearGradientMode BackgroundGradientMode
		{
			get
			{
				// The gradient runs from left to right across the light gray background.
				return System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			}
		}
		#endregion

		#region CompartmentShape Overrides

		#region Fields and Decorators

		/// <summary>
		/// Creates shape fields which the CompartmentShape will display. Here we add three fields, 
		/// two that represent the stereotype and name in the header of the InterfaceShape and one that will 
		/// represent the button that toggles whether the compartment is open or closed.
		/// </summary>
		/// <param name="shapeFields">List of shape fields.</param>
		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			// Create a new text field to display the stereotype of the interface.
			// This will appear in the header of the shape.
			base.InitializeShapeFields(shapeFields);
			// The keys "Sterotype", "Name" and "ExpandCollapse" are looked up by the same spelling
			// in InitializeDecorators. A renamed field leaves its decorator with no field.
			TextField fieldStereotypeHeader = new TextField("Sterotype");
			fieldStereotypeHeader.DefaultText = ClassDiagramsDomainModel.SingletonResourceManager.GetString("InterfaceShapeSterotypeDefaultText");
			fieldStereotypeHeader.DefaultFocusable = true;
			fieldStereotypeHeader.DefaultAutoSize = true;
			fieldStereotypeHeader.AnchoringBehavior.MinimumHeightInLines = 1;
			fieldStereotypeHeader.AnchoringBehavior.MinimumWidthInCharacters = 1;
			fieldStereotypeHeader.DefaultAccessibleState = System.Windows.Forms.AccessibleStates.Invisible;
			shapeFields.Add(fieldStereotypeHeader);

			// Create a new text field to display the name of the interface.
			// This will appear in the header of the shape.

			TextField fieldNameHeader = new TextField("Name");
			fieldNameHeader.DefaultText = ClassDiagramsDomainModel.SingletonResourceManager.GetString("InterfaceShapeNameDefaultText");
			fieldNameHeader.DefaultFocusable = true;
			fieldNameHeader.DefaultAutoSize = true;
			fieldNameHeader.AnchoringBehavior.MinimumHeightInLines = 1;
			fieldNameHeader.AnchoringBehavior.MinimumWidthInCharacters = 1;
			fieldNameHeader.DefaultAccessibleState = System.Windows.Forms.AccessibleStates.Invisible;
			shapeFields.Add(fieldNameHeader);

			//  Create new toggle button field that is used as the ExpandCollapse field given that the 
			//  CompartmentShape allows there to be an expand/collapse field to toggle 
			//  the display of the compartment(s).
			ChevronButtonField toggleButton = new ChevronButtonField("ExpandCollapse");
			// The chevron takes clicks but never takes selection or keyboard focus.
			toggleButton.DefaultSelectable = false;
			toggleButton.DefaultFocusable = false;
			shapeFields.Add(toggleButton);
		}
		/// <summary>
		/// Initialize the decorators for this shape type and add them
		/// to the supplied list.
		/// </summary>
		/// <param name="shapeFields">List of shape fields.</param>
		/// <param name="decorators">Collection of all the decorators for this shape type.</param>
		protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
		{
			// First allow decorators provided by the base class to be added to the list.
			base.InitializeDecorators(shapeFields, decorators);

			// Add our decorators as well.
			ShapeField stereotypeField = FindShapeField(shapeFields, "Sterotype");
			// The stereotype forms the top header line, centred at the inside top with no offset.
			Decorator stereotypeDecorator = new ShapeDecorator(
				stereotypeField,
				ShapeDecoratorPosition.InnerTopCenter,
				PointD.Empty);
			decorators.Add(stereotypeDecorator);
			ShapeField nameField = FindShapeField(shapeFields, "Name");
			// The name uses the same anchor as the stereotype. The 0.15 vertical offset moves it
			// down so that the two header lines do not overlap. Changing either offset can stack
			// them.
			Decorator nameDecorator = new ShapeDecorator(
				nameField,
				ShapeDecoratorPosition.InnerTopCenter,
				new PointD(0.0, 0.15));
			decorators.Add(nameDecorator);
			
			// The button for collapsing and expanding compartments is shown automatically.
			ShapeField compartmentToggleButtonField = FindShapeField(shapeFields, "ExpandCollapse");
			// The cast needs the "ExpandCollapse" field to be a ToggleButtonField, or it throws
			// here.
			Decorator toggleButtonDecorator = new ExpandCollapseDecorator(Store, (ToggleButtonField)compartmentToggleButtonField,
				ShapeDecoratorPosition.InnerTopRight, PointD.Empty);

			decorators.Add(toggleButtonDecorator);
		}
		#endregion

			#region Fixups
		/// <summary>
		/// Make our decorators specify where to position/resize themselves.
		/// </summary>
		/// <param name="fixupState">The fixups being performed.</param>
		/// <param name="iteration">The fixup iteration count.</param>
		/// <param name="createdDuringViewFixup">Whether or not this element was created during the second stage of the Fixup cycle.</param>
		public override void OnBoundsFixup(BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
		{
			// The base bounds fixup runs before decorators are moved, so repositioning starts from
			// those bounds.
			base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);

			// Only reposition on the first fixup pass.
			if (iteration == 0)
			{
				// Reposition decorators such that they are all relative to
				// the CompartmentShape.
				foreach (Decorator dec in this.Decorators)
				{
					// Only iteration 0 reaches this, so host shapes move once per fixup cycle.
					if (dec.RequiresHost)
						dec.RepositionHostShape(dec.GetHostShape(this));
				}
			}
		}

		#endregion

		#region Overridden Behavior of CompartmentShape

		/// <summary>
		/// Always show the compartment header, even for a single compartment.
		/// </summary>
		/// <value>Specifies if the header of a single compartment is visible.</value>
		public override bool IsSingleCompartmentHeaderVisible
		{
			get
			{
				return true;
			}
		}
		private static CompartmentDescription[] compartmentDescriptions;
		/// <summary>
		/// Defines the operations compartment.
		/// </summary>
		/// <returns>Returns collection of all the CompartmentDescriptions for this shape.</returns>
		public override CompartmentDescription[] GetCompartmentDescriptions()
		{
			if (compartmentDescriptions == null)
			{
				// Base descriptions keep the leading slots, and the single operations compartment
				// goes at index n, the base count. With null base descriptions, the array holds 1
				// entry at index 0. With 2 base descriptions, it holds 3 entries, with operations
				// at 2.
				CompartmentDescription[] baseCompartmentDescriptions = base.GetCompartmentDescriptions();

				int baseCompartmentDescriptionsLength = 0;
				if (null != baseCompartmentDescriptions)
				{
					baseCompartmentDescriptionsLength = baseCompartmentDescriptions.Length;
				}
				compartmentDescriptions = new ElementListCompartmentDescription[1 + baseCompartmentDescriptionsLength];
				if (null != baseCompartmentDescriptions)
				{
					baseCompartmentDescriptions.CopyTo(compartmentDescriptions, 0);
				}
				String operationsCompartmentTitle = ClassDiagramsDomainModel.SingletonResourceManager.GetString("InterfaceShapeOperationsCompartmentTitle");
				// The name "OperationsCompartment" must match the mapping name in
				// GetCompartmentMappings.
				ElementListCompartmentDescription operationsCompartmentDescription = new ElementListCompartmentDescription(
					"OperationsCompartment", // Name
					operationsCompartmentTitle, // Title
					System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.LightGray), // TitleBrush
					false, // Expanded
					System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.White), // ElementListBackgroundColor
					false, // EnableCollapsing
					null, // TitleFontSettings
					null, // ElementListFontSettings
					false); // AllowSpanMultipleTablesCriterionLessLists
				compartmentDescriptions[baseCompartmentDescriptionsLength] = operationsCompartmentDescription;
			}
			return compartmentDescriptions;
		}

		private static Dictionary<Type, CompartmentMapping[]> compartmentMappings;

		/// <summary>
		/// Defines a table of all the CompartmentMapping(s) for this shape type.
		/// </summary>
		/// <param name="melType">Parameter will be non-null when we are querying on behalf of the merging shape of the DSL.</param>
		/// <returns>A table of CompartmentMaps.</returns>
		protected override CompartmentMapping[] GetCompartmentMappings(Type melType)
		{
			if (melType == null) throw new ArgumentNullException("melType");
			// Create the DomainProperty to compartment(ListElement) map for this shape type
			if (compartmentMappings == null)
			{
				// The table is built once for all InterfaceShapes and holds only the
				// ModelInterface key. The base mappings are requested for that type, not for
				// melType.
				compartmentMappings = new Dictionary<Type, CompartmentMapping[]>();
				CompartmentMapping[] baseCompartmentMappings =
					base.GetCompartmentMappings(typeof(ModelInterface));
				int baseCompartmentMappingsLength = 0;
				if (null != baseCompartmentMappings)
				{
					baseCompartmentMappingsLength = baseCompartmentMappings.Length;
				}
				CompartmentMapping[] newCompartmentMappings = new CompartmentMapping[1 + baseCompartmentMappingsLength];
				if (null != baseCompartmentMappings)
				{
					baseCompartmentMappings.CopyTo(newCompartmentMappings, 0);
				}
				// Each operation row shows the Name property of an InterfaceOperation.
				newCompartmentMappings[baseCompartmentMappingsLength] = new ElementListCompartmentMapping("OperationsCompartment", NamedElement.NameDomainPropertyId, InterfaceOperation.DomainClassId, GetElementsFromModelInterfaceForOperationsCompartment, null, null, null);

				compartmentMappings.Add(typeof(ModelInterface), newCompartmentMappings);

			}
			// See if we've defined a map for this exact type previously
			CompartmentMapping[] directMappings;
			// The lookup order is the exact type first, then the most derived registered base
			// type, then an empty array, never null.
			if (compartmentMappings.TryGetValue(melType, out directMappings))
			{
				return directMappings;
			}
			// If we can find a map for a type it can be assigned to, use that one.
			// If more than one match is found, use the one closest in the inheritance hierarchy.
			Type melMatch = null;
			foreach (Type class1 in compartmentMappings.Keys)
			{
				if (class1.IsAssignableFrom(melType))
				{
					// Only a key derived from the current match replaces it, so the closest base
					// class wins.
					if (null == melMatch || melMatch.IsAssignableFrom(class1))
					{
						melMatch = class1;
					}
				}
			}
			if (null != melMatch)
			{
				return compartmentMappings[melMatch];
			}
			// Types that cannot be assigned to ModelInterface get no compartments.
			return new CompartmentMapping[0];
		}

		#endregion

		#region Compartment CompartmentMapping delegates

		internal static IList GetElementsFromModelInterfaceForOperationsCompartment(ModelElement element)
		{
			// Only ModelInterface elements are valid here, and any other element throws
			// InvalidCastException.
			ModelInterface model = (ModelInterface)element;
			LinkedElementCollection<InterfaceOperation> operations = model.Operations;
			return operations;
		}

		#endregion
		#region Constructors
		/// <summary>
		/// Constructor for the InterfaceShape.
		/// </summary>
		/// <param name="store">The store that contains this Shape instance.</param>
		/// <param name="propertyAssignments">A list of assignments that define
		/// the values of properties for the new element.</param>
		public InterfaceShape(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// Creates a new model element generated from this element class.
		/// </summary>
		/// <param name="partition">Partition in which to create the new model element.
		/// Pass null to use the context partition.</param>
		/// <param name="propertyAssignments">Allows overriding of properties during
		/// the create.</param>
		public InterfaceShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion

		#endregion
	}
}
