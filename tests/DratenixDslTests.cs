/*
 * Exercises the dratenix designer on top of the shared DesignerTests base, which gives each test
 * its own store with the domain model and diagram rules enabled. The helper Class creates the
 * model lazily and adds each class to it inside a transaction. OpenDiagram instead creates a fresh
 * model bound to a new diagram, so a test that needs shapes must call it before any Class call, or
 * the classes end up in a model with no diagram. The tests then drive the toolbox prototypes, the
 * connect builders, validation, element-group copying and model-plus-diagram serialization, and
 * check the resulting store.
 */
using System;
using System.Linq;
using dratenix.Dsl;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;
using Xunit;
using static dorbevo.Modelling.Tests.DiagramGestures;
using static dorbevo.Modelling.Tests.ModelFiles;

namespace dorbevo.Modelling.Tests
{
	public class DratenixDslTests : DesignerTests
	{
		/// <summary>
		/// The base receives the domain model type, that model's diagram-rule enabler and a factory
		/// for the toolbox items, and builds the store from them.
		/// </summary>
		public DratenixDslTests() : base(typeof(dratenixDomainModel), dratenixDomainModel.EnableDiagramRules, sp => new dratenixToolboxHelper(sp).CreateToolboxItems()) { }

		/// <summary>
		/// Stays null until Class or OpenDiagram first sets it. Because xUnit makes a new instance
		/// for every test, no model carries over from one test to another.
		/// </summary>
		private PersistentObjectModel model;

		/// <summary>
		/// The new class is assigned inside the lambda so that it is created within a committed
		/// transaction, and it is returned only after that commit.
		/// </summary>
		private PersistentObject Class(string name)
		{
			PersistentObject c = null;
			Do(() =>
			{
				// This runs only when model is still null. After OpenDiagram the diagram's model
				// is reused, which is why classes made later get shapes.
				if (model == null) model = new PersistentObjectModel(store) { Name = "Model" };
				c = new PersistentObject(store) { Name = name };
				model.PersistentObjects.Add(c);
			});
			return c;
		}

		[Fact]
		public void ToolboxItemsMergeIntoTheirTargets()
		{
			// Nine is the number of items the generated toolbox helper returns for this designer.
			Assert.Equal(9, Tools().Count);
			// Tool matches the shown name with its spaces removed, ignoring case. So
			// "PersistentRootObject" finds the item shown with spaces.
			Func<string, ElementGroupPrototype> tool = name => Tool(name).Prototype;
			PersistentObject order = Class("Order");
			Do(() =>
			{
				// Class-level tools merge into the model and member tools merge into a class. A
				// null result would mean the target refused the prototype.
				Assert.NotNull(model.MergeElementGroupPrototype(tool("PersistentObject")));
				Assert.NotNull(order.MergeElementGroupPrototype(tool("Property")));
				Assert.NotNull(order.MergeElementGroupPrototype(tool("Method")));
				Assert.NotNull(model.MergeElementGroupPrototype(tool("PersistentRootObject")));
			});
			// Two classes: Order made by Class, plus the one merged from the toolbox.
			Assert.Equal(2, model.PersistentObjects.Count);
			// A class member merged from the toolbox gets the automatic name "Property1".
			Assert.Equal("Property1", order.Properties.Single().Name);
			Assert.Single(order.Methods);
			Assert.NotNull(model.PersistentRootObject);
			// Once the model has a root object, a second root prototype is refused. The model also
			// refuses a Property, which merges only into a class.
			Assert.False(model.CanMergeElementGroupPrototype(tool("PersistentRootObject")));
			Assert.False(model.CanMergeElementGroupPrototype(tool("Property")));
		}

		[Fact]
		public void ConnectGivesAutomaticNamesAndRefuses()
		{
			PersistentObject order = Class("Order"), line = Class("Line");
			Association association = null;
			// Connect returns the new link, which is cast to Association. The source role takes
			// the source class name ("Order"), the target role takes the plural of the target
			// ("Line" becomes "Lines"), and the link name joins them as
			// source_associates_targetRole.
			Do(() => association = (Association)ConnectAssociation.Connect(order, line));
			Assert.Equal(new[] { "Order", "Lines", "Order_associates_Lines" }, new[] { association.SourceRoleName, association.TargetRoleName, association.Name });
			// A containment is named the same way, with "contains" in place of "associates".
			Do(() => ConnectContainment.Connect(order, line));
			Assert.Equal("Order_contains_Lines", PersistentRelation.GetLinksToTargets(order).OfType<Containment>().Single().Name);
			// After this, Line has Order as its superclass, so the builder refuses a second
			// generalization between the same pair.
			Do(() => ConnectGeneralization.Connect(order, line));
			Assert.Same(order, line.Superclass);
			Assert.False(ConnectGeneralization.CanAcceptSourceAndTarget(order, line));
			// An association needs two classes; the model itself is not an accepted target.
			Assert.False(ConnectAssociation.CanAcceptSourceAndTarget(order, model));
		}

		[Fact]
		public void RenamingAClassRenamesItsRelationsUnlessEditedByHand()
		{
			PersistentObject order = Class("Order"), line = Class("Line");
			Association association = null;
			Do(() => association = (Association)ConnectAssociation.Connect(order, line));
			// While the target role is still automatic, renaming the target class rewrites both
			// the role ("Items") and the link name.
			Do(() => line.Name = "Item");
			Assert.Equal("Order_associates_Items", association.Name);
			Assert.Equal("Items", association.TargetRoleName);
			// A role set by hand clears AutoTargetRoleName, and later renames leave that role
			// alone.
			Do(() => association.TargetRoleName = "Positions");
			Assert.False(association.AutoTargetRoleName);
			Do(() => line.Name = "Entry");
			Assert.Equal("Positions", association.TargetRoleName);
			// The link name still follows the class name, pluralised by appending "s", as the
			// expected "Entrys" shows.
			Assert.Equal("Order_associates_Entrys", association.Name);
		}

		#region Validation
		// Not tested: Property.ValidateAttributeTypeDefined can never log (an enum's ToString is never blank);
		// ValidateMonikerAmbiguity (Open | Load) belongs with the serialization helper's tests.

		/// <summary>The elements of the errors with this code and text; a check that logs one fault twice must point at the same elements both times.</summary>
		private static ModelElement[] PointsAt(ValidationController controller, string code, string text)
		{
			// Filters by exact code and by a substring of the description. Several checks share
			// the code "ClassDiagramError 01", so the text is what separates them.
			var hits = controller.ValidationMessages.Where(m => m.Code == code && m.Description.Contains(text)).ToList();
			Assert.NotEmpty(hits);
			// Every hit must be an error and must name the same elements as the first hit. A fault
			// logged once per category therefore has to be reported consistently.
			Assert.All(hits, m => { Assert.Equal(ViolationType.Error, m.Type); Assert.Equal(hits[0].Elements, m.Elements); });
			// The first hit's elements are returned in their logged order, so callers compare
			// ordered arrays.
			return hits[0].Elements.ToArray();
		}

		[Theory]
		[InlineData(ValidationCategories.Open)]
		[InlineData(ValidationCategories.Save)]
		[InlineData(ValidationCategories.Menu)]
		public void EachValidationMethodReportsItsOwnInputOnOpenSaveAndMenuButNotOnLoad(ValidationCategories category)
		{
			// Each element is set up to trip one check. The class named " " is blank, and "Shop"
			// clashes with the root object's name.
			PersistentObject hen = Class("Hen"), egg = Class("Egg"), order = Class("Order"), line = Class("Line"), shop = Class("Shop"), blank = Class(" ");
			PersistentObjectModel rootless = null;
			PersistentRootObject root = null;
			Property id2 = null, unnamed = null, key = null;
			Method code = null;
			Association a1 = null, a2 = null, a3 = null;
			Containment contains = null;
			Do(() =>
			{
				// This second model has no root object, which the DSL0001 check reports.
				rootless = new PersistentObjectModel(store) { Name = "Rootless" };
				model.PersistentRootObject = root = new PersistentRootObject(store) { Name = "Shop" };
				// Hen and Egg are each other's superclass, forming a generalization loop.
				hen.Superclass = egg;
				egg.Superclass = hen;
				order.Properties.Add(new Property(store) { Name = "Id" });
				// Only the second "Id" is kept in id2; it is the one the duplicate-property error
				// names.
				order.Properties.Add(id2 = new Property(store) { Name = "Id" });
				order.Properties.Add(unnamed = new Property(store) { Name = "" });
				// Key is an object name but is typed Int32; Code below is a second object-name
				// property in the same class.
				order.Properties.Add(key = new Property(store) { Name = "Key", ObjectName = true, Type = SupportedType.Int32 });
				order.Properties.Add(new Property(store) { Name = "Code", ObjectName = true });
				// The method "Code" shares its name with the property "Code".
				order.Methods.Add(code = new Method(store) { Name = "Code" });
				a1 = (Association)ConnectAssociation.Connect(order, line);
				a2 = (Association)ConnectAssociation.Connect(order, line);
				a3 = (Association)ConnectAssociation.Connect(order, line);
				// Only Line is contained from the root, so Order stays unreachable while Line does
				// not.
				contains = (Containment)ConnectContainment.Connect(root, line);
			});
			// a2 copies a1's name, and a3 copies a1's target role ("Lines"). The ZeroMany source
			// multiplicity on the root containment breaks the rule that it be One.
			Do(() => { a2.Name = a1.Name; a3.TargetRoleName = a1.TargetRoleName; contains.SourceMultiplicity = dratenix.Dsl.Multiplicity.ZeroMany; });
			ValidationController v = new ValidationController();
			// The category comes from the theory; Open, Save and Menu are all expected to give the
			// same messages.
			v.Validate(store, category);

			// PersistentObjectModel
			Assert.Equal(new ModelElement[] { hen }, PointsAt(v, "ValidateModelClassGeneralizationLoop", "'Hen'"));
			// The rootless model, not the main one, is the only element DSL0001 points at.
			Assert.Equal(new ModelElement[] { rootless }, PointsAt(v, "DSL0001", "'Rootless'"));
			// The missing-root message is present but carries no elements.
			Assert.Empty(PointsAt(v, "ClassDiagramError 01", "drag a PersistentRootObject"));
			// Only the later of the two same-named associations is named.
			Assert.Equal(new ModelElement[] { a2 }, PointsAt(v, "ClassDiagramError 01", "More than one relation is named"));
			// a1 and a3 share the role "Lines"; the message names a1 and its source class Order.
			Assert.Equal(new ModelElement[] { a1, order }, PointsAt(v, "ClassDiagramError 01", "The name 'Lines' is used more than once"));
			Assert.Equal(new ModelElement[] { contains }, PointsAt(v, "ClassDiagramError 01", "must have source mulitplicity of 'One'"));
			Assert.Equal(new ModelElement[] { order, key }, PointsAt(v, "ClassDiagramError 01", "'Key' in class 'Order' is tagged as 'Objectname' but is not of type string"));
			Assert.Equal(new ModelElement[] { order }, PointsAt(v, "ClassDiagramError 01", "More than one property tagged as 'Objectname'"));
			// Order is reported because no containment path from the root reaches it.
			Assert.Equal(new ModelElement[] { order }, PointsAt(v, "ClassDiagramError 01", "The class 'Order' is not reachable"));
			Assert.DoesNotContain(v.ValidationMessages, m => m.Description.Contains("The class 'Line' is not reachable"));
			// The root object and the class named Shop are both reported.
			Assert.Equal(new ModelElement[] { root, shop }, PointsAt(v, "ClassDiagramError 01", "More than one class is named 'Shop'"));
			// PersistentObjectBase and Property
			Assert.Equal(new ModelElement[] { blank }, PointsAt(v, "ClassDiagramError 10", ""));
			// The class comes first, then the duplicate property.
			Assert.Equal(new ModelElement[] { order, id2 }, PointsAt(v, "ClassDiagramError 02", "'Id'"));
			// One message, which shows the check runs only once per validation.
			Assert.Single(v.ValidationMessages, m => m.Code == "ClassDiagramError 02"); // once, though two attributes name the categories
			Assert.Equal(new ModelElement[] { order, code }, PointsAt(v, "ClassDiagramError 03", "'Code'"));
			// Here the property is listed before its class, unlike the other member checks.
			Assert.Equal(new ModelElement[] { unnamed, order }, PointsAt(v, "ClassDiagramError 04", "'Order'"));

			// None of these runs on Load, where only the moniker check does.
			v.Validate(store, ValidationCategories.Load);
			// Validating again replaces the earlier messages. Assert.All also passes on an empty
			// list, so this holds when no ambiguous moniker exists.
			Assert.All(v.ValidationMessages, m => Assert.Equal("AmbiguousMoniker", m.Code));
		}
		#endregion

		#region Copy
		[Fact]
		public void CopyingAClassTakesItsEmbeddedMembersButNotItsRelations()
		{
			PersistentObject order = Class("Order"), line = Class("Line");
			Do(() =>
			{
				order.Properties.Add(new Property(store) { Name = "Id" });
				order.Methods.Add(new Method(store) { Name = "Save" });
				ConnectAssociation.Connect(order, line);
			});
			// As the toolbox and paste do: AddGraph(element, true) walks the store's copy closure (dratenixCopyClosure
			// chained with the design surface's), then the prototype merges into the model.
			ElementGroup group = new ElementGroup(store.DefaultPartition);
			// True adds the embedding closure of Order, that is its properties and methods, to the
			// group.
			group.AddGraph(order, true);
			ElementGroupPrototype prototype = group.CreatePrototype();
			// Merging the prototype into the model creates new elements rather than moving the
			// originals.
			Do(() => Assert.NotNull(model.MergeElementGroupPrototype(prototype)));

			// The merged class is appended last; the count is Order, Line and the copy.
			PersistentObject copy = model.PersistentObjects.Last();
			Assert.Equal(3, model.PersistentObjects.Count);
			Assert.Equal("Order", copy.Name);
			Assert.Equal(new[] { "Id" }, copy.Properties.Select(p => p.Name).ToArray());
			Assert.Equal(new[] { "Save" }, copy.Methods.Select(m => m.Name).ToArray());
			// A different property instance shows the member was copied, not shared.
			Assert.NotSame(order.Properties.Single(), copy.Properties.Single());
			// The association's roles are not in the closure (Never, no PropagatesCopy): neither it nor Line comes along.
			Assert.Empty(PersistentRelation.GetLinksToTargets(copy));
			// The original keeps its single association.
			Assert.Single(PersistentRelation.GetLinksToTargets(order));
		}
		#endregion

		#region Diagram
		/// <summary>
		/// Stays null until OpenDiagram, so diagram-only helpers depend on it being called first.
		/// </summary>
		private dratenixDiagram diagram;

		/// <summary>A model with its diagram, as the host opens it.</summary>
		private void OpenDiagram()
		{
			// This replaces any earlier model, so the diagram tests call it before Class.
			Do(() => { model = new PersistentObjectModel(store) { Name = "Model" }; diagram = new dratenixDiagram(store.DefaultPartition); diagram.ModelElement = model; });
		}

		/// <summary>
		/// The base's ConnectWith drags its connector tools on this diagram.
		/// </summary>
		protected override Diagram OpenedDiagram { get { return diagram; } }

		[Fact]
		public void AToolDroppedOnTheDiagramGivesItsElementAShapeWithCompartmentRows()
		{
			OpenDiagram();
			// Dropping onto the diagram adds the class to the diagram's model and gives it a
			// shape.
			Do(() => diagram.MergeElementGroupPrototype(Tool("PersistentObject").Prototype));
			PersistentObject order = model.PersistentObjects.Single();
			PersistentObjectShape shape = ShapeOf<PersistentObjectShape>(order);
			Assert.Same(diagram, shape.ParentShape);
			// 1.5 is the width a new class shape starts with.
			Assert.Equal(1.5, shape.AbsoluteBounds.Width);
			// A member tool dropped on the class shape merges into the class it presents.
			Do(() => shape.MergeElementGroupPrototype(Tool("Property").Prototype));
			Do(() => order.Methods.Add(new Method(store) { Name = "Save" }));
			// Each compartment's rows are read by the compartment name.
			Func<string, string[]> rows = name => shape.NestedChildShapes.OfType<ElementListCompartment>().Single(c => c.Name == name).Rows.ToArray();
			Assert.Equal(new[] { "Property1" }, rows("PropertiesCompartment"));
			Assert.Equal(new[] { "Save" }, rows("MethodsCompartment"));
			// NameAndType splits "Id : Int32" into the name and the type; the row shows only the
			// name.
			Do(() => { order.Properties.Single().NameAndType = "Id : Int32"; order.Name = "Order"; });
			Assert.Equal(SupportedType.Int32, order.Properties.Single().Type);
			Assert.Equal(new[] { "Id" }, rows("PropertiesCompartment"));
			// Move(1,0) puts Code first, and the rows follow the collection order.
			Do(() => { order.Properties.Add(new Property(store) { Name = "Code" }); order.Properties.Move(1, 0); });
			Assert.Equal(new[] { "Code", "Id" }, rows("PropertiesCompartment"));
			Assert.Equal("Order", Text(shape, "Name"));
			Do(() => diagram.MergeElementGroupPrototype(Tool("Comment").Prototype));
			Do(() => model.Comments.Single().Text = "Orders are kept");
			Assert.Equal("Orders are kept", Text(ShapeOf<CommentBoxShape>(model.Comments.Single()), "Comment"));
		}

		[Fact]
		public void ConnectorToolsConnectThroughTheDiagramOrRefuse()
		{
			OpenDiagram();
			PersistentObject order = Class("Order"), line = Class("Line"), item = Class("Item");
			// True means the connect action accepted the drag and built the link.
			Assert.True(ConnectWith("Association", order, line));
			Association association = PersistentRelation.GetLinksToTargets(order).OfType<Association>().Single();
			AssociationConnector connector = ShapeOf<AssociationConnector>(association);
			Assert.Same(ShapeOf<NodeShape>(order), connector.FromShape);
			Assert.Same(ShapeOf<NodeShape>(line), connector.ToShape);
			Assert.Equal("Lines", Text(connector, "TargetRoleName"));
			Do(() => association.TargetRoleName = "Positions");
			Assert.Equal("Positions", Text(connector, "TargetRoleName"));
			Assert.True(ConnectWith("Generalization", order, line));
			// Line already has a superclass, so a generalization from Item is refused.
			Assert.False(ConnectWith("Generalization", item, line));
			Assert.Same(order, line.Superclass);
			Assert.Single(PresentationViewsSubject.GetPresentation(Generalization.GetLinksToSubclasses(order).Single()).OfType<GeneralizationConnector>());
			Do(() => diagram.MergeElementGroupPrototype(Tool("Comment").Prototype));
			Assert.True(ConnectWith("CommentLink", model.Comments.Single(), order));
			// A second comment link between the same comment and class is refused.
			Assert.False(ConnectWith("CommentLink", model.Comments.Single(), order));
			Assert.Single(diagram.NestedChildShapes.OfType<CommentConnector>());
		}

		[Fact]
		public void DeletingAClassTakesItsShapeAndConnectorsAlong()
		{
			OpenDiagram();
			PersistentObject order = Class("Order"), line = Class("Line");
			Property id = null;
			Method save = null;
			Do(() => { order.Properties.Add(id = new Property(store) { Name = "Id" }); order.Methods.Add(save = new Method(store) { Name = "Save" }); });
			Assert.True(ConnectWith("Association", order, line));
			Assert.True(ConnectWith("Containment", line, order));
			// Four shapes: the two class shapes plus the association and containment connectors.
			Assert.Equal(4, diagram.NestedChildShapes.Count);
			Do(() => order.Delete());
			// Deleting a class also deletes its embedded members but not the other class.
			Assert.True(id.IsDeleted && save.IsDeleted);
			Assert.False(line.IsDeleted);
			Assert.Empty(PersistentRelation.GetLinksToSources(line).Concat(PersistentRelation.GetLinksToTargets(line)));
			Assert.Equal(new[] { line }, model.PersistentObjects.ToArray());
			Assert.Equal(new ShapeElement[] { ShapeOf<PersistentObjectShape>(line) }, diagram.NestedChildShapes.ToArray());
			// No shape other than the diagram is left without a diagram after the cascade.
			Assert.DoesNotContain(store.ElementDirectory.AllElements.OfType<ShapeElement>(), s => s != diagram && s.Diagram == null);
		}
		#endregion

		#region Serialization
		/// <summary>Loads the model and its diagram into a new store, as the host does.</summary>
		private PersistentObjectModel Load(string file, SerializationResult result, out Store loaded)
		{
			// NewStore without an argument gives the loaded store its own service container.
			loaded = NewStore();
			// The diagram is read from the model path plus ".diagram", matching the path that
			// SaveModelAndDiagram is given.
			return dratenixSerializationHelper.Instance.LoadModelAndDiagram(result, loaded, file, file + ".diagram", null, new ValidationController());
		}

		[Fact]
		public void AModelSavedAndLoadedAgainHasTheSameElementsPropertiesRelationsAndShapes()
		{
			OpenDiagram();
			PersistentObject order = Class("Order"), line = Class("Line"), special = Class("SpecialOrder");
			Association association = null;
			Do(() =>
			{
				model.PersistentRootObject = new PersistentRootObject(store) { Name = "Shop" };
				// The default value contains XML markup characters and quotes, and the description
				// below contains a newline, so the round trip must escape and restore them.
				order.Properties.Add(new Property(store) { Name = "Code", ObjectName = true, Size = 40, DefaultValue = "<none> & \"0\"" });
				order.Properties.Add(new Property(store) { Name = "Id", Type = SupportedType.Int32, CachedBLOB = true });
				order.Methods.Add(new Method(store) { Name = "Total", Description = "Sum of\nthe lines" });
				association = (Association)ConnectAssociation.Connect(order, line);
				ConnectContainment.Connect(model.PersistentRootObject, order);
				ConnectContainment.Connect(order, line);
				ConnectGeneralization.Connect(order, special);
				Comment comment = new Comment(store) { Text = "Paid\nand sent" };
				model.Comments.Add(comment);
				comment.Subjects.Add(order);
			});
			Do(() =>
			{
				association.TargetRoleName = "Positions";
				association.SourceMultiplicity = dratenix.Dsl.Multiplicity.ZeroOne;
				// The moved bounds must survive the round trip, which Describe compares.
				ShapeOf<NodeShape>(order).AbsoluteBounds = new RectangleD(4.25, 1.5, 2, 1.75);
			});
			// Checked before saving, so the loaded store must keep the hand-set role instead of
			// recomputing it.
			Assert.False(association.AutoTargetRoleName);
			string file = TempFile(".dratenix");
			SerializationResult saved = new SerializationResult(), loaded = new SerializationResult();
			dratenixSerializationHelper.Instance.SaveModelAndDiagram(saved, model, file, diagram, file + ".diagram");
			Store other;
			PersistentObjectModel copy = Load(file, loaded, out other);
			// An empty SerializationResult means neither the save nor the load raised a message.
			Assert.Empty(saved);
			Assert.Empty(loaded);
			Assert.Equal("Model", copy.Name);
			Assert.Equal(Describe(store, dratenixDomainModel.DomainModelId), Describe(other, dratenixDomainModel.DomainModelId));
			// Ten matches the five nodes made above (Order, Line, SpecialOrder, Shop and the
			// comment) plus five links (the association, two containments, the generalization and
			// the comment link).
			Assert.Equal(10, Describe(other, dratenixDomainModel.DomainModelId).Count(x => x.Contains("Shape ") || x.Contains("Connector ")));
			// Relations, generalizations and comments are written with their Id and come back with it.
			Func<Store, string[]> ids = s => s.ElementDirectory.AllElements.Where(e => e is PersistentRelation || e is Generalization || e is Comment || e is CommentsReferencePersistentObjectBases).Select(e => e.GetType().Name + " " + e.Id).OrderBy(x => x).ToArray();
			// Ids are compared by type name and Id after sorting, so store order does not matter.
			Assert.Equal(ids(store), ids(other));
			// The association points at Line by a name moniker written as this exact element.
			Assert.Contains("<persistentObjectMoniker name=\"Line\" />", System.IO.File.ReadAllText(file));
		}

		[Theory]
		[InlineData("<unknown />", "warning: Unexpected XML element 'unknown' is skipped.")]
		[InlineData("<persistentObjects><persistentObject name='A'><targets><association Id='6f1e3c4a-1111-4a4a-9a9a-000000000001' targetMultiplicity='Lots'><persistentObjectMoniker name='A' /></association></targets></persistentObject></persistentObjects>",
			"warning: The value 'Lots' of 'targetMultiplicity' is not a Multiplicity and is ignored.")]
		[InlineData("<persistentObjects><persistentObject name='A'><subclasses><generalization><persistentObjectMoniker name='Gone' /></generalization></subclasses></persistentObject></persistentObjects>",
			"error: '/M/Gone' refers to no element; the link is dropped.")]
		public void AFileWithAMistakeLoadsWithItsMessage(string content, string message)
		{
			string file = TempFile(".dratenix", "<persistentObjectModel name='M'>" + content + "</persistentObjectModel>");
			SerializationResult result = new SerializationResult();
			Store loaded;
			PersistentObjectModel read = Load(file, result, out loaded);
			// The full text follows the file(line,column): message format, with the column taken
			// from the message itself.
			Assert.Contains(result, m => m.Line == 1 && m.ToString() == string.Format("{0}(1,{1}): {2}", file, m.Column, message));
			Assert.Equal("M", read.Name);
			// A link whose end could not be resolved is dropped, not left with a null end.
			Assert.DoesNotContain(loaded.ElementDirectory.AllElements.OfType<ElementLink>(), l => l.LinkedElements.Contains(null));
		}

		/// <summary>Both are reported; references clash only between classes of one kind, which a reference cannot tell apart.</summary>
		[Theory]
		[InlineData("<persistentObjects><persistentObject name='Order' /><persistentObject name='Order' /></persistentObjects>", true)]
		[InlineData("<persistentRootObject name='Order' /><persistentObjects><persistentObject name='Order' /></persistentObjects>", false)]
		public void TwoClassesWithTheSameNameAreReportedOnLoad(string classes, bool ambiguous)
		{
			string file = TempFile(".dratenix", "<persistentObjectModel name='M'>" + classes + "</persistentObjectModel>");
			SerializationResult result = new SerializationResult();
			Store loaded;
			Load(file, result, out loaded);
			// The duplicate name makes the load fail in both cases.
			Assert.True(result.Failed);
			Assert.Contains(result, m => m.Kind == SerializationMessageKind.Error && m.Message.Contains("More than one class is named 'Order'"));
			// AmbiguousMoniker appears only when both are persistentObject elements; a root object
			// and a class with the same name do not clash as references.
			Assert.Equal(ambiguous, result.Any(m => m.Kind == SerializationMessageKind.Error && m.Message.StartsWith("AmbiguousMoniker: ") && m.Message.Contains("/M/Order")));
		}
		#endregion
	}
}
