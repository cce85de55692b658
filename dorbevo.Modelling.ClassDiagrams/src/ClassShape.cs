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
	[DomainObjectId("26835f43-3fe4-4300-aa2e-eb5238d7cded")]
	[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ClassShape.DisplayName", typeof(ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.ClassDiagrams.ClassShape.Description", typeof(ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
#pragma warning restore 1591
	[CLSCompliant(true)]
	public class ClassShape : CompartmentShape
	{
		/// <summary>
		/// ClassShape domain class Id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid("26835f43-3fe4-4300-aa2e-eb5238d7cded");

		#region ElementShape implementation

		/// <summary>
		/// Every ClassShape shares this one style set. It is built on the first read of
		/// ClassStyleSet and then reused, so the background brush set in InitializeResources
		/// applies to all class shapes.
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
		/// This list is static like the style set, so one decorator list serves every ClassShape.
		/// It is created on the first read of Decorators.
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
						// This is raised only once, when the list is first created, and the sender
						// is the instance that triggered the creation. Handlers attached after
						// that never run.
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
		public static Decorator FindClassShapeDecorator(string decoratorName)
		{
			// This returns null until some ClassShape has read Decorators, even when a decorator
			// with this name is defined.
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
			// whose fields and decorators already exist.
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
		/// Gets the default size of class shapes.
		/// </summary>
		/// <value>Default size of class shapes.</value>
		public override SizeD DefaultSize
		{
			get
			{
				// Width is 1.5 and height is 0.5, in diagram world units.
				return new SizeD(1.5, 0.5);
			}
		}

		/// <summary>
		/// Initialize the shape resources.
		/// </summary>
		/// <param name="classStyleSet">StyleSet to set resources in.</param>
		protected override void InitializeResources(StyleSet classStyleSet)
		{
			// The base call comes first so that the background override below replaces the default
			// brush and is not itself replaced.
			base.InitializeResources(classStyleSet);
			BrushSettings brushSettings = new BrushSettings();
			brushSettings.Color = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.LightSteelBlue);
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
				// The horizontal mode runs the gradient from left to right across the light steel
				// blue background.
				return System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			}
		}
		#endregion

		#region CompartmentShape Overrides

		#region Fields and Decorators

		/// <summary>
		/// Creates shape fields which the CompartmentShape will display. Here we add two fields, 
		/// one that represents the header of the ClassShape and one that will 
		/// represent the button that toggles whether the compartment is open or closed.
		/// </summary>
		/// <param name="shapeFields">List of shape fields.</param>
		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			// Create a new text field to display the name of the class.
			// This will appear in the header of the shape.
			base.InitializeShapeFields(shapeFields);
			// InitializeDecorators looks up fields by the names "Name" and "ExpandCollapse" with
			// FindShapeField. If a field is renamed here but not there, its decorator gets no
			// field.
			TextField fieldNameHeader = new TextField("Name");
			fieldNameHeader.DefaultText = ClassDiagramsDomainModel.SingletonResourceManager.GetString("ClassShapeNameDefaultText");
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
			// The chevron takes clicks but never takes selection or keyboard focus, so focus stays
			// with the editable name.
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
			ShapeField headerField = FindShapeField(shapeFields, "Name");
			// The decorator is centred at the inside top with no offset, so the name forms the
			// header line.
			Decorator titleDecorator = new ShapeDecorator(
				headerField,
				ShapeDecoratorPosition.InnerTopCenter,
				PointD.Empty);
			decorators.Add(titleDecorator);

			// The button for collapsing and expanding compartments is shown automatically.
			ShapeField compartmentToggleButtonField = FindShapeField(shapeFields, "ExpandCollapse");
			// The cast needs the field registered as "ExpandCollapse" to be a ToggleButtonField,
			// or it throws here.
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
			// The base bounds fixup runs before any decorator is moved, so repositioning works
			// from the bounds the base has just set.
			base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);

			// Only reposition on the first fixup pass.
			if (iteration == 0)
			{
				// Reposition decorators such that they are all relative to
				// the CompartmentShape.
				foreach (Decorator dec in this.Decorators)
				{
					// Only iteration 0 reaches this, so each fixup cycle moves host shapes once.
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
		/// Defines the attributes and operations compartments.
		/// </summary>
		/// <returns>Returns collection of all the CompartmentDescriptions for this shape.</returns>
		public override CompartmentDescription[] GetCompartmentDescriptions()
		{
			if (compartmentDescriptions == null)
			{
				// Base descriptions keep the leading slots, attributes go at index n and
				// operations at n + 1, where n is the base count. With no base descriptions
				// (null), the array holds 2 entries, with attributes at 0 and operations at 1.
				// With 1 base description, it holds 3 entries at 1 and 2.
				CompartmentDescription[] baseCompartmentDescriptions = base.GetCompartmentDescriptions();

				int baseCompartmentDescriptionsLength = 0;
				if (null != baseCompartmentDescriptions)
				{
					baseCompartmentDescriptionsLength = baseCompartmentDescriptions.Length;
				}
				compartmentDescriptions = new ElementListCompartmentDescription[2 + baseCompartmentDescriptionsLength];
				if (null != baseCompartmentDescriptions)
				{
					baseCompartmentDescriptions.CopyTo(compartmentDescriptions, 0);
				}
				String attributesCompartmentTitle = ClassDiagramsDomainModel.SingletonResourceManager.GetString("ClassShapeAttributesCompartmentTitle");
				// The name "AttributesCompartment" must match the mapping name in
				// GetCompartmentMappings, which is what fills this compartment with attributes.
				ElementListCompartmentDescription attributesCompartmentDescription = new ElementListCompartmentDescription(
					"AttributesCompartment", // Name
					attributesCompartmentTitle, // Title
					System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.LightGray), // TitleBrush
					false, // Expanded
					System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.White), // ElementListBackgroundColor
					false, // EnableCollapsing
					null, // TitleFontSettings
					null, // ElementListFontSettings
					false); // AllowSpanMultipleTablesCriterionLessLists
				compartmentDescriptions[baseCompartmentDescriptionsLength] = attributesCompartmentDescription;
				String operationsCompartmentTitle = ClassDiagramsDomainModel.SingletonResourceManager.GetString("ClassShapeOperationsCompartmentTitle");
				// The name "OperationsCompartment" must likewise match its mapping in
				// GetCompartmentMappings.
				ElementListCompartmentDescription operationsCompartmentDescription = new ElementListCompartmentDescription(
					"OperationsCompartment", // Name
					operationsCompartmentTitle, // Title
					System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.LightGray), // TitleBrush
					false, // Expanded
					System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.LightBlue), // ElementListBackgroundColor
					false, // EnableCollapsing
					null, // TitleFontSettings
					null, // ElementListFontSettings
					false); // AllowSpanMultipleTablesCriterionLessLists
				compartmentDescriptions[baseCompartmentDescriptionsLength + 1] = operationsCompartmentDescription;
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
				// The table is built once for all ClassShapes and holds a single key, ModelClass.
				// The base mappings are requested for ModelClass, whatever melType the first
				// caller passed.
				compartmentMappings = new Dictionary<Type, CompartmentMapping[]>();
				CompartmentMapping[] baseCompartmentMappings =
					base.GetCompartmentMappings(typeof(ModelClass));
				int baseCompartmentMappingsLength = 0;
				if (null != baseCompartmentMappings)
				{
					baseCompartmentMappingsLength = baseCompartmentMappings.Length;
				}
				CompartmentMapping[] newCompartmentMappings = new CompartmentMapping[2 + baseCompartmentMappingsLength];
				if (null != baseCompartmentMappings)
				{
					baseCompartmentMappings.CopyTo(newCompartmentMappings, 0);
				}
				// Attribute rows show the NameAndType property and operation rows show Name. These
				// compartment names must match the descriptions in GetCompartmentDescriptions.
				newCompartmentMappings[baseCompartmentMappingsLength] = new ElementListCompartmentMapping("AttributesCompartment", ModelAttribute.NameAndTypeDomainPropertyId, ModelAttribute.DomainClassId, GetElementsFromModelClassForAttributesCompartment, null, null, null);
				newCompartmentMappings[baseCompartmentMappingsLength + 1] = new ElementListCompartmentMapping("OperationsCompartment", NamedElement.NameDomainPropertyId, ClassOperation.DomainClassId, GetElementsFromModelClassForOperationsCompartment, null, null, null);

				compartmentMappings.Add(typeof(ModelClass), newCompartmentMappings);

			}
			// See if we've defined a map for this exact type previously
			CompartmentMapping[] directMappings;
			// The lookup order is the exact type first, then the most derived registered base
			// type, then an empty array. It never returns null.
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
					// A match is replaced only by a key derived from it, so the closest base class
					// wins. For a type derived from ModelClass, the ModelClass entry is returned.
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
			// Types that cannot be assigned to ModelClass get no compartments at all.
			return new CompartmentMapping[0];
		}

		#endregion

		#region Compartment CompartmentMapping delegates

		internal static IList GetElementsFromModelClassForAttributesCompartment(ModelElement element)
		{
			// Only ModelClass elements are valid here, and any other element throws
			// InvalidCastException.
			ModelClass model = (ModelClass)element;
			LinkedElementCollection<ModelAttribute> attributes = model.Attributes;
			return attributes;
		}
		internal static IList GetElementsFromModelClassForOperationsCompartment(ModelElement element)
		{
			// The same rule applies: the element must be a ModelClass for the operations list to
			// be read.
			ModelClass model = (ModelClass)element;
			LinkedElementCollection<ClassOperation> operations = model.Operations;
			return operations;
		}

		#endregion

		#region Constructors
		/// <summary>
		/// Constructor for the ClassShape.
		/// </summary>
		/// <param name="store">The store that contains this Shape instance.</param>
		/// <param name="propertyAssignments">A list of assignments that define
		/// the values of properties for the new element.</param>
		public ClassShape(Store store, params PropertyAssignment[] propertyAssignments)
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
		public ClassShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion

		#endregion
	}
}
