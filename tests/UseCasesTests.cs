/*
 * Drives a use-case designer through its model store. OpenDiagram creates a model named Shop bound
 * to a UseCaseDiagram, Element adds named actors and use cases, and AddComment adds a comment. The
 * tests merge toolbox items, connect elements with each connector tool, validate loops and
 * comments without a subject, and delete and copy elements. They also check that a saved model
 * loads into a second store with the same Describe lines. Load lets the mistake tests inspect what
 * a failed read left behind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using dorbevo.Modelling.UseCases;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;
using Xunit;
using static dorbevo.Modelling.Tests.DiagramGestures;
using static dorbevo.Modelling.Tests.ModelFiles;
using static dorbevo.Modelling.Tests.TextTemplates;

namespace dorbevo.Modelling.Tests
{
	public class UseCasesTests : DesignerTests
	{
		public UseCasesTests() : base(typeof(UseCasesDomainModel), UseCasesDomainModel.EnableDiagramRules, sp => new UseCasesToolboxHelper(sp).CreateToolboxItems()) { }

		private UseCaseModel model;
		private UseCaseDiagram diagram;

		private void OpenDiagram()
		{
			Do(() => { model = new UseCaseModel(store) { Name = "Shop" }; diagram = new UseCaseDiagram(store.DefaultPartition); diagram.ModelElement = model; });
		}

		private T Element<T>(string name) where T : UseCaseElement
		{
			T element = null;
			// Every element goes only into model.UseCaseElements; there is no parent to add it to.
			Do(() => { element = (T)Activator.CreateInstance(typeof(T), store, new PropertyAssignment[0]); element.Name = name; model.UseCaseElements.Add(element); });
			return element;
		}

		private Comment AddComment(string text)
		{
			Comment comment = null;
			Do(() => model.Comments.Add(comment = new Comment(store) { Name = "Note", Description = text }));
			return comment;
		}

		protected override Diagram OpenedDiagram { get { return diagram; } }

		[Fact]
		public void ToolsMergeOntoTheDiagramAndNamesShowOnTheirShapes()
		{
			OpenDiagram();
			// Eight tools: the three element tools merged here plus the five connector tools used
			// in the next test, which are Association, Generalization, Include, Extend and
			// CommentLink.
			Assert.Equal(8, Tools().Count);
			foreach (string tool in new[] { "UseCase", "Actor", "Comment" })
				Do(() => Assert.NotNull(diagram.MergeElementGroupPrototype(Tool(tool).Prototype)));
			UseCase order = model.UseCaseElements.OfType<UseCase>().Single();
			Actor clerk = model.UseCaseElements.OfType<Actor>().Single();
			Comment note = model.Comments.Single();
			Do(() => { order.Name = "Order"; clerk.Name = "Clerk"; note.Description = "Check stock"; });
			Assert.Equal("Order", Text(ShapeOf<UseCaseShape>(order), "Name"));
			Assert.Equal("Clerk", Text(ShapeOf<ActorShape>(clerk), "Name"));
			Assert.Equal("Check stock", Text(ShapeOf<CommentBoxShape>(note), "Comment"));
			Assert.False(ShapeOf<UseCaseShape>(order).CanMergeElementGroupPrototype(Tool("Actor").Prototype));
		}

		[Fact]
		public void ConnectorToolsMakeTheirLinksOrRefuse()
		{
			OpenDiagram();
			Actor clerk = Element<Actor>("Clerk"), person = Element<Actor>("Person");
			UseCase order = Element<UseCase>("Order"), pay = Element<UseCase>("Pay");
			Comment note = AddComment("n");
			Assert.True(ConnectWith("Association", clerk, order));
			// Each connector tool refuses a second link between the same pair and any pair of the
			// wrong kinds. An actor cannot take an Association to a comment, nor start an Include
			// or an Extend.
			Assert.False(ConnectWith("Association", clerk, order));
			Assert.False(ConnectWith("Association", clerk, note));
			Assert.True(ConnectWith("Generalization", clerk, person));
			Assert.False(ConnectWith("Generalization", clerk, person));
			Assert.Equal(new UseCaseElement[] { person }, clerk.SuperTypes.ToArray()); // drag from the subtype
			Assert.True(ConnectWith("Include", order, pay));
			Assert.False(ConnectWith("Include", clerk, pay));
			Assert.True(ConnectWith("Extend", pay, order));
			Assert.False(ConnectWith("Extend", clerk, order));
			Assert.Equal(new[] { order }, pay.Extended.ToArray()); // drag from the extending use case
			Assert.True(ConnectWith("CommentLink", note, clerk));
			// A CommentLink runs only from a comment to an element, not the other way.
			Assert.False(ConnectWith("CommentLink", order, note));
			Association association = Association.GetLinks(clerk, order).Single();
			AssociationConnector connector = ShapeOf<AssociationConnector>(association);
			Assert.Same(ShapeOf<NodeShape>(clerk), connector.FromShape);
			Do(() => { association.SourceMultiplicity = "1"; association.TargetMultiplicity = "*"; });
			Assert.Equal(new[] { "1", "*" }, new[] { Text(connector, "SourceLabel"), Text(connector, "TargetLabel") });
			// An include link shows the fixed text "<<include>>" rather than a property value.
			Assert.Equal("<<include>>", Text(ShapeOf<IncludeLink>(Include.GetLinks(order, pay).Single()), "SourceLabel"));
			// Connector shapes come in creation order, one per successful connection; the refused
			// attempts left none.
			Assert.Equal(new[] { typeof(AssociationConnector), typeof(GeneralizationLink), typeof(IncludeLink), typeof(ExtendLink), typeof(CommentConnector) },
				diagram.NestedChildShapes.OfType<BinaryLinkShape>().Select(c => c.GetType()).ToArray());
		}

		/// <summary>The codes of the messages the validation reports.</summary>
		private string[] Validate(ValidationCategories categories)
		{
			ValidationController controller = new ValidationController();
			controller.Validate(store, categories);
			// Codes are sorted and duplicates are kept, so a test can count how often one code
			// occurs.
			return controller.ValidationMessages.Select(m => m.Code).OrderBy(x => x).ToArray();
		}

		[Theory]
		[InlineData(ValidationCategories.Open)]
		[InlineData(ValidationCategories.Menu)]
		public void ValidationReportsLoopsOfEachKindAndCommentsWithoutSubject(ValidationCategories category)
		{
			OpenDiagram();
			UseCase a = Element<UseCase>("A"), b = Element<UseCase>("B"), c = Element<UseCase>("C"), d = Element<UseCase>("D");
			Actor x = Element<Actor>("X"), y = Element<Actor>("Y");
			AddComment("about nothing");
			Do(() =>
			{
				// Each line makes a two-element cycle for one relationship kind, so three loops
				// are expected, one per kind.
				ConnectInclude.Connect(a, b); ConnectInclude.Connect(b, a);
				ConnectExtend.Connect(c, d); ConnectExtend.Connect(d, c);
				ConnectGeneralization.Connect(x, y); ConnectGeneralization.Connect(y, x);
			});
			string[] codes = Validate(category);
			Assert.Equal(3, codes.Count(m => m == "ValidateUseCaseNoLoop"));
			// The comment added above has no subject, and DSL0001 is the code the test looks for.
			Assert.Contains("DSL0001", codes);
			// The Load category reports none of these; any message it gives must be
			// AmbiguousMoniker.
			Assert.DoesNotContain(Validate(ValidationCategories.Load), m => m != "AmbiguousMoniker");
		}

		[Fact]
		public void DeletingAndCopyingFollowTheModelsClosures()
		{
			OpenDiagram();
			Actor clerk = Element<Actor>("Clerk");
			UseCase order = Element<UseCase>("Order");
			Comment note = AddComment("n");
			Do(() => { ConnectAssociation.Connect(clerk, order); ConnectCommentSubjects.Connect(note, order); });
			ElementGroup group = new ElementGroup(store.DefaultPartition);
			// Copying the graph rooted at Order and merging it into the model adds a second Order.
			group.AddGraph(order, true);
			Do(() => Assert.NotNull(model.MergeElementGroupPrototype(group.CreatePrototype())));
			Assert.Equal(new[] { "Clerk", "Order", "Order" }, model.UseCaseElements.Select(e => e.Name).ToArray());
			Assert.Single(clerk.AssociationTo); // references are not copied
			// Two elements named Order make their moniker ambiguous, which Open validation
			// reports.
			Assert.Contains("AmbiguousMoniker", Validate(ValidationCategories.Open));
			// Deleting a use case removes the links that reach it: the association, the comment's
			// subject link and the connector shape on the diagram.
			Do(() => order.Delete());
			Assert.Empty(clerk.AssociationTo);
			Assert.Empty(note.Subjects);
			Assert.Empty(diagram.NestedChildShapes.OfType<AssociationConnector>());
			Do(() => model.Delete());
			Assert.True(clerk.IsDeleted && note.IsDeleted);
		}

		/// <summary>Loads model and diagram into a new store inside a transaction of the caller's, as the designer's document does.</summary>
		private UseCaseModel Load(string file, SerializationResult result, out Store loaded)
		{
			// The out store is set before loading, so a test can inspect it even when nothing
			// could be read.
			Store s = loaded = NewStore();
			return InLoadTransaction(s, () => UseCasesSerializationHelper.Instance.LoadModelAndDiagram(result, s, file, file + ".diagram", null, new ValidationController()));
		}

		[Fact]
		public void AModelSavedAndLoadedAgainHasTheSameElementsLinksAndShapes()
		{
			OpenDiagram();
			Actor clerk = Element<Actor>("Clerk"), person = Element<Actor>("Person");
			UseCase order = Element<UseCase>("Order"), pay = Element<UseCase>("Pay"), discount = Element<UseCase>("Discount");
			Do(() =>
			{
				clerk.Kind = "Human";
				// The angle brackets, ampersand and quotes here, and the newline in the comment
				// below, must survive saving and loading unchanged.
				order.Precondition = "cart <not> empty & \"ok\"";
				order.PostCondition = "paid";
				Association association = (Association)ConnectAssociation.Connect(clerk, order);
				association.SourceMultiplicity = "0..1";
				association.TargetMultiplicity = "*";
				ConnectGeneralization.Connect(clerk, person);
				ConnectInclude.Connect(order, pay);
				((Extend)ConnectExtend.Connect(discount, order)).ExtensionPoint = "at checkout";
				Comment note = new Comment(store) { Name = "Note", Description = "Twice\na day" };
				model.Comments.Add(note);
				ConnectCommentSubjects.Connect(note, order);
				ConnectCommentSubjects.Connect(note, clerk);
				// Pay gets explicit bounds, so the comparison also checks that a moved node shape
				// keeps its position.
				ShapeOf<NodeShape>(pay).AbsoluteBounds = new RectangleD(4.25, 1.5, 2, 1.75);
			});
			string file = TempFile(".usecases");
			SerializationResult saved = new SerializationResult(), loaded = new SerializationResult();
			UseCasesSerializationHelper.Instance.SaveModelAndDiagram(saved, model, file, diagram, file + ".diagram");
			Store other;
			UseCaseModel copy = Load(file, loaded, out other);
			Assert.Empty(saved);
			Assert.Empty(loaded);
			Assert.Equal("Shop", copy.Name);
			// Describe sorts its lines, so only content counts: names, property values, link ends,
			// node bounds and connector ends.
			Assert.Equal(Describe(store, UseCasesDomainModel.DomainModelId), Describe(other, UseCasesDomainModel.DomainModelId));
			// 12 = 6 node shapes (two actors, three use cases, one comment box) + 6 connectors
			// (association, generalization, include, extend and two comment links).
			Assert.Equal(12, Describe(other, UseCasesDomainModel.DomainModelId).Count(s => s.Contains("Shape ") || s.Contains("Link ") || s.Contains("Connector ")));
		}

		[Theory]
		[InlineData("<useCaseModel dslVersion='2.0.0.0' Name='M' />", "2.0.0.0", false)]
		[InlineData("<useCaseModel dslVersion='1.0.0.0' Name='M'><Comments><comment Name='N'><Subjects><useCaseMoniker Name='/M/Gone' /></Subjects></comment></Comments></useCaseModel>", "/M/Gone", true)]
		[InlineData("<useCaseModel dslVersion='1.0.0.0' Name='M'><Comments><comment Name='N'>", "not closed", false)]
		public void AFileWithAMistakeGivesItsMessage(string content, string message, bool modelKept)
		{
			SerializationResult result = new SerializationResult();
			Store loaded;
			Load(TempFile(".usecases", content), result, out loaded);
			Assert.Contains(result, m => m.ToString().Contains(message));
			Assert.Equal(modelKept, loaded.ElementDirectory.AllElements.OfType<UseCaseModel>().Any()); // a file that cannot be read leaves no part of its model
		}

		[Fact]
		public void TemplateProcessingIsRefusedWithoutTheProEditionAndGeneratesTheLoadingCode()
		{
			TAUseCasesDirectiveProcessor processor = new TAUseCasesDirectiveProcessor();
			Assert.True(processor.IsDirectiveSupported("tausecases"));
			AssertRefusedWithoutTheProEdition(processor);
			string file = TempFile(".usecases");
			// The generated code is checked as text. It must hold the model field type, the domain
			// model registration, a load call with the file as a quoted literal and the diagram
			// file through a generated variable, and validation in the "open" category.
			string code = GeneratedCode(processor, "TAUseCases", "UseCaseModel", file, "open");
			Assert.Contains("private dorbevo.Modelling.UseCases.UseCaseModel modelValue;", code);
			Assert.Contains("this.AddDomainModel(typeof(dorbevo.Modelling.UseCases.UseCasesDomainModel));", code);
			Assert.Contains("UseCasesSerializationHelper.Instance.LoadModelAndDiagram(serializationResult, this.Store, \"" + file + "\", TAUseCasesdiagramFileName, null, null);", code);
			Assert.Contains("this.ValidateStore(\"open\", this.Errors);", code);
		}
	}
}
