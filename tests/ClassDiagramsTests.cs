/*
 * Drives the class-diagram designer and checks the model and shapes that result. It covers toolbox
 * merges onto the diagram and into class and interface shapes, and connector tools that make or
 * refuse associations, generalizations, implementations, multiple association roles, association
 * classes and comment links. It also covers compartment rows and connector labels that follow the
 * model, validation rules, a save-and-load round trip, files with mistakes, and the text-template
 * directive processor. The model tests call OpenDiagram first, because Type, Attribute and the
 * gestures work on the model and diagram it creates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using dorbevo.Modelling.ClassDiagrams;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;
using Xunit;
using static dorbevo.Modelling.Tests.DiagramGestures;
using static dorbevo.Modelling.Tests.ModelFiles;
using static dorbevo.Modelling.Tests.TextTemplates;
using Multiplicity = dorbevo.Modelling.ClassDiagrams.Multiplicity;

namespace dorbevo.Modelling.Tests
{
	public class ClassDiagramsTests : DesignerTests
	{
		/// <summary>
		/// Hands the base class the class-diagram domain model type, its diagram-rule method and a
		/// factory for its toolbox items.
		/// </summary>
		public ClassDiagramsTests() : base(typeof(ClassDiagramsDomainModel), ClassDiagramsDomainModel.EnableDiagramRules, sp => new ClassDiagramsToolboxHelper(sp).CreateToolboxItems()) { }

		private ModelRoot model;
		private ClassDiagramsDiagram diagram;

		private void OpenDiagram()
		{
			Do(() => { model = new ModelRoot(store) { Name = "Shop" }; diagram = new ClassDiagramsDiagram(store.DefaultPartition); diagram.ModelElement = model; });
		}

		private T Type<T>(string name) where T : ModelType
		{
			T type = null;
			// Made by reflection through a (Store, PropertyAssignment[]) constructor, named, and
			// added to the model's Types, so OpenDiagram must have run first.
			Do(() => { type = (T)Activator.CreateInstance(typeof(T), store, new PropertyAssignment[0]); type.Name = name; model.Types.Add(type); });
			return type;
		}

		private ModelAttribute Attribute(ModelClass owner, string nameAndType)
		{
			ModelAttribute attribute = null;
			// The attribute joins its owner before its text is set. NameAndType is then split into
			// Name and Type, as the compartment test checks.
			Do(() => { owner.Attributes.Add(attribute = new ModelAttribute(store)); attribute.NameAndType = nameAndType; });
			return attribute;
		}

		protected override Diagram OpenedDiagram { get { return diagram; } }

		private static string[] Rows(ShapeElement shape, string compartment)
		{
			// Picks the one ElementListCompartment of that name among the shape's nested shapes;
			// Single throws if there is none or more than one.
			return shape.NestedChildShapes.OfType<ElementListCompartment>().Single(c => c.Name == compartment).Rows.ToArray();
		}

		[Fact]
		public void ToolsMergeOntoTheDiagramOrIntoAClassOrInterface()
		{
			OpenDiagram();
			Assert.Equal(11, Tools().Count);
			// These four tools make top-level items on the diagram. The member tools below merge
			// only into a class or interface shape, and an attribute is refused on an interface
			// and on the diagram.
			foreach (string tool in new[] { "Class", "Interface", "MultipleAssociation", "Comment" })
				Do(() => Assert.NotNull(diagram.MergeElementGroupPrototype(Tool(tool).Prototype)));
			ModelClass order = model.Types.OfType<ModelClass>().Single();
			ModelInterface priced = model.Types.OfType<ModelInterface>().Single();
			Do(() => ShapeOf<ClassShape>(order).MergeElementGroupPrototype(Tool("Attribute").Prototype));
			Do(() => ShapeOf<ClassShape>(order).MergeElementGroupPrototype(Tool("ClassOperation").Prototype));
			Do(() => ShapeOf<InterfaceShape>(priced).MergeElementGroupPrototype(Tool("InterfaceOperation").Prototype));
			Assert.Single(order.Attributes);
			Assert.Single(order.Operations);
			Assert.Single(priced.Operations);
			Assert.Single(model.Comments);
			ShapeOf<MultipleAssociationShape>(model.Types.OfType<MultipleAssociation>().Single());
			Assert.False(ShapeOf<InterfaceShape>(priced).CanMergeElementGroupPrototype(Tool("Attribute").Prototype));
			Assert.False(diagram.CanMergeElementGroupPrototype(Tool("Attribute").Prototype));
		}

		[Fact]
		public void ConnectorToolsMakeTheirLinksOrRefuse()
		{
			OpenDiagram();
			ModelClass order = Type<ModelClass>("Order"), line = Type<ModelClass>("Line"), item = Type<ModelClass>("Item");
			ModelInterface priced = Type<ModelInterface>("IPriced");
			MultipleAssociation sale = Type<MultipleAssociation>("Sale");
			Comment note = null;
			Do(() => model.Comments.Add(note = new Comment(store) { Text = "n" }));
			// An association links two classes and may repeat, but it may not link a class to an
			// interface.
			Assert.True(ConnectWith("Association", order, line));
			Assert.True(ConnectWith("Association", order, line)); // associations may repeat
			Assert.False(ConnectWith("Association", order, priced));
			Assert.True(ConnectWith("Generalization", line, order)); // drag from the subclass
			Assert.Same(order, line.Superclass);
			// Once line has order as its superclass, a generalization from line to item is
			// refused.
			Assert.False(ConnectWith("Generalization", line, item));
			// The Generalization tool from a class to an interface records an implementation
			// instead, once per pair, which puts order among the interface's implementors.
			Assert.True(ConnectWith("Generalization", order, priced));
			Assert.False(ConnectWith("Generalization", order, priced));
			Assert.Equal(new ModelType[] { order }, priced.Implementors.ToArray());
			// From a multiple association, the Association tool makes a MultipleAssociationRole
			// link rather than an Association.
			Assert.True(ConnectWith("Association", sale, item));
			Assert.Single(MultipleAssociationRole.GetLinks(sale, item));
			// After order is taken as sale's association class, line is refused.
			Assert.True(ConnectWith("AssociationClass", sale, order));
			Assert.False(ConnectWith("AssociationClass", sale, line));
			Assert.Same(order, sale.AssociationClass);
			Assert.True(ConnectWith("CommentLink", note, order));
			Assert.False(ConnectWith("CommentLink", note, order));
			Assert.False(ConnectWith("CommentLink", order, note));
			Assert.Equal(new ModelType[] { order }, note.Subjects.ToArray());
			// The connectors are listed in creation order. There are two for the repeated
			// association, and an ImplementationConnector for the generalization made to an
			// interface.
			Assert.Equal(new[] { typeof(AssociationConnector), typeof(AssociationConnector), typeof(GeneralizationConnector), typeof(ImplementationConnector), typeof(MultipleAssociationRoleConnector), typeof(AssociationClassConnector), typeof(CommentConnector) },
				diagram.NestedChildShapes.OfType<BinaryLinkShape>().Select(c => c.GetType()).ToArray());
		}

		[Fact]
		public void ShapesShowCompartmentRowsAndEndLabelsThatFollowTheModel()
		{
			OpenDiagram();
			ModelClass order = Type<ModelClass>("Order"), line = Type<ModelClass>("Line");
			ModelAttribute id = Attribute(order, "Id : int");
			Do(() => order.Operations.Add(new ClassOperation(store) { Name = "Total" }));
			ClassShape shape = ShapeOf<ClassShape>(order);
			Assert.Equal(new[] { "Id : int" }, Rows(shape, "AttributesCompartment"));
			Assert.Equal(new[] { "Total" }, Rows(shape, "OperationsCompartment"));
			// NameAndType also takes Code:string without spaces, giving Name Code and Type string,
			// and the row shows it again as Code : string.
			Do(() => id.NameAndType = "Code:string");
			Assert.Equal(new[] { "Code", "string" }, new[] { id.Name, id.Type });
			Assert.Equal(new[] { "Code : string" }, Rows(shape, "AttributesCompartment"));
			Assert.Equal("Order", Text(shape, "Name"));
			Assert.True(ConnectWith("Association", order, line));
			Association association = Association.GetLinks(order, line).Single();
			AssociationConnector connector = ShapeOf<AssociationConnector>(association);
			Assert.Same(ShapeOf<ClassShape>(order), connector.FromShape);
			// Setting the role name and multiplicity on the link updates the connector's end
			// labels; for the multiplicity, only a non-empty text is checked.
			Do(() => { association.TargetRoleName = "Lines"; association.TargetMultiplicity = Multiplicity.OneMany; });
			Assert.Equal("Lines", Text(connector, "TargetRoleName"));
			Assert.NotEqual("", Text(connector, "TargetMultiplicity"));
			// Deleting the class deletes its attribute, its association with that link's
			// connector, and its own shape, while the other class stays.
			Do(() => order.Delete());
			Assert.True(id.IsDeleted && association.IsDeleted && connector.IsDeleted && shape.IsDeleted);
			Assert.Equal(new ModelType[] { line }, model.Types.ToArray());
		}

		/// <summary>The codes of the messages the validation reports, with the names of the elements they point at.</summary>
		private string[] Validate(ValidationCategories categories)
		{
			ValidationController controller = new ValidationController();
			controller.Validate(store, categories);
			// Each message becomes its code followed by its elements' names, and an element
			// without a name shows its type name. A name that is empty leaves an empty place, as
			// in ClassDiagramError 04 ,Order for the attribute without a name. Sorting makes the
			// result independent of the order the rules ran in.
			return controller.ValidationMessages.Select(m => m.Code + " " + string.Join(",", m.Elements.Select(e => e is NamedElement ? ((NamedElement)e).Name : e.GetType().Name))).OrderBy(x => x).ToArray();
		}

		[Theory]
		[InlineData(ValidationCategories.Open)]
		[InlineData(ValidationCategories.Menu)]
		public void ValidationReportsLoopsDuplicateTypesAndAttributesWithoutNameOrType(ValidationCategories category)
		{
			OpenDiagram();
			ModelClass hen = Type<ModelClass>("Hen"), egg = Type<ModelClass>("Egg"), order = Type<ModelClass>("Order");
			ModelInterface a = Type<ModelInterface>("IA"), b = Type<ModelInterface>("IB"), twin = Type<ModelInterface>("Order");
			Attribute(order, "Id :");
			Attribute(order, " : int");
			// Hen and Egg become each other's superclass, and IA and IB implement each other,
			// giving one loop of each kind.
			Do(() => { hen.Superclass = egg; egg.Superclass = hen; a.Implements.Add(b); b.Implements.Add(a); });
			string[] messages = Validate(category);
			Assert.Contains(messages, m => m.StartsWith("ValidateModelClassGeneralizationLoop "));
			Assert.Contains(messages, m => m.StartsWith("ValidateModelInterfaceImplementationLoop "));
			// Order, used as the name of both a class and an interface, gives one error naming
			// both. The attribute Id without a type gives a warning naming it and its class, and
			// the attribute without a name gives error 04.
			Assert.Contains("ClassDiagramError 01 Order,Order", messages);
			Assert.Contains("ClassDiagramWarning 01 Id,Order", messages);
			Assert.Contains("ClassDiagramError 04 ,Order", messages);
			// Under Load, only AmbiguousMoniker messages may appear, if any, so none of the rules
			// above runs in that category.
			Assert.DoesNotContain(Validate(ValidationCategories.Load), m => !m.StartsWith("AmbiguousMoniker"));
		}

		private ModelRoot Load(string file, SerializationResult result, out Store loaded)
		{
			// The out store is assigned before loading, so the caller has it whatever the load
			// reports.
			loaded = NewStore();
			return ClassDiagramsSerializationHelper.Instance.LoadModelAndDiagram(result, loaded, file, file + ".diagram", null, new ValidationController());
		}

		[Fact]
		public void AModelSavedAndLoadedAgainHasTheSameElementsLinksAndShapes()
		{
			OpenDiagram();
			ModelClass order = Type<ModelClass>("Order"), line = Type<ModelClass>("Line"), special = Type<ModelClass>("Special"), fee = Type<ModelClass>("Fee");
			ModelInterface priced = Type<ModelInterface>("IPriced");
			MultipleAssociation sale = Type<MultipleAssociation>("Sale");
			Attribute(order, "Code : string");
			Do(() =>
			{
				order.IsAbstract = InheritanceModifier.Abstract;
				order.Kind = "entity";
				order.Operations.Add(new ClassOperation(store) { Name = "Total" });
				priced.Operations.Add(new InterfaceOperation(store) { Name = "Price" });
				// ConnectAssociation returns the new link: an Association between two classes, and
				// a MultipleAssociationRole from the multiple association, as the casts show.
				Association association = (Association)ConnectAssociation.Connect(order, line);
				association.TargetRoleName = "Lines";
				association.TargetMultiplicity = Multiplicity.OneMany;
				special.Superclass = order;
				order.Implements.Add(priced);
				((MultipleAssociationRole)ConnectAssociation.Connect(sale, line)).RoleName = "sold";
				ConnectAssociation.Connect(sale, special);
				ConnectAssociationClassRelationship.Connect(sale, fee);
				// The comment text holds a line break and angle brackets, which the round trip
				// must keep.
				Comment note = new Comment(store) { Text = "Paid\nand <sent>" };
				model.Comments.Add(note);
				note.Subjects.Add(order);
				ShapeOf<NodeShape>(line).AbsoluteBounds = new RectangleD(4.25, 1.5, 2, 1.75);
			});
			string file = TempFile(".classes");
			SerializationResult saved = new SerializationResult(), loaded = new SerializationResult();
			ClassDiagramsSerializationHelper.Instance.SaveModelAndDiagram(saved, model, file, diagram, file + ".diagram");
			Store other;
			ModelRoot copy = Load(file, loaded, out other);
			Assert.Empty(saved);
			Assert.Empty(loaded);
			Assert.Equal("Shop", copy.Name);
			Assert.Equal(Describe(store, ClassDiagramsDomainModel.DomainModelId), Describe(other, ClassDiagramsDomainModel.DomainModelId));
			// Fourteen matches seven node shapes (the six types and the comment) and seven
			// connectors (the association, generalization, implementation, two roles, association
			// class and comment link made above).
			Assert.Equal(14, Describe(other, ClassDiagramsDomainModel.DomainModelId).Count(x => x.Contains("Shape ") || x.Contains("Connector ")));
		}

		[Theory]
		[InlineData("<ModelRoot xmlns='http://www.brasatix.com/dsltools/ClassDiagrams' dslVersion='2.0.0.0' Name='M' />", "version 2.0.0.0")]
		[InlineData("<ModelRoot xmlns='http://www.brasatix.com/dsltools/ClassDiagrams' dslVersion='1.0.0.0' Name='M'><Types><ModelClass Name='A' /><ModelClass Name='A' /></Types></ModelRoot>", "is used by both")]
		public void AFileWithAMistakeGivesItsMessage(string content, string message)
		{
			SerializationResult result = new SerializationResult();
			Store loaded;
			Load(TempFile(".classes", content), result, out loaded);
			// Only the load's own messages are searched, since no validation runs here.
			Assert.Contains(result, m => m.ToString().Contains(message));
		}

		[Fact]
		public void TemplateProcessingIsRefusedWithoutTheProEditionAndGeneratesTheLoadingCode()
		{
			TAClassDiagramsDirectiveProcessor processor = new TAClassDiagramsDirectiveProcessor();
			Assert.True(processor.IsDirectiveSupported("taclassdiagrams"));
			AssertRefusedWithoutTheProEdition(processor);
			string file = TempFile(".classes");
			// Generates the code for directive TAClassDiagrams with root ModelRoot, the file, and
			// the validation categories open|load.
			string code = GeneratedCode(processor, "TAClassDiagrams", "ModelRoot", file, "open|load");
			Assert.Contains("private dorbevo.Modelling.ClassDiagrams.ModelRoot modelValue;", code);
			Assert.Contains("this.AddDomainModel(typeof(dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel));", code);
			Assert.Contains("ClassDiagramsDomainModel.EnableDiagramRules(this.Store);", code);
			// The model file is written in as a string literal, while the diagram file name comes
			// from a generated variable, and the validation controller argument is null.
			Assert.Contains("this.modelValue = dorbevo.Modelling.ClassDiagrams.ClassDiagramsSerializationHelper.Instance.LoadModelAndDiagram(serializationResult, this.Store, \"" + file + "\", TAClassDiagramsdiagramFileName, null, null);", code);
			// The categories given to GeneratedCode reappear as the string that ValidateStore
			// receives.
			Assert.Contains("this.ValidateStore(\"open|load\", this.Errors);", code);
		}
	}
}
