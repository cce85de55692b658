/*
 * Drives a state-diagram designer through its model store. OpenDiagram creates a graph named Door
 * and binds a StateDiagram to it. Element then adds named flow elements, and a nested state goes
 * into both the graph and its parent's Children. The tests merge toolbox prototypes, connect
 * elements, edit labels and move shapes, then check the model and what the diagram shows. Load
 * reads a model file and its ".diagram" companion into a second store, so a saved model can be
 * compared with Describe.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using dorbevo.Modelling.StateDiagrams;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;
using Xunit;
using static dorbevo.Modelling.Tests.DiagramGestures;
using static dorbevo.Modelling.Tests.ModelFiles;
using static dorbevo.Modelling.Tests.TextTemplates;

namespace dorbevo.Modelling.Tests
{
	public class StateDiagramsTests : DesignerTests
	{
		/// <summary>
		/// The base receives the domain model type, its diagram-rule switch and the factory for the
		/// toolbox items that the tests later pick by name.
		/// </summary>
		public StateDiagramsTests() : base(typeof(StateDiagramsDomainModel), StateDiagramsDomainModel.EnableDiagramRules, sp => new StateDiagramsToolboxHelper(sp).CreateToolboxItems()) { }

		private StateGraph graph;
		private StateDiagram diagram;

		private void OpenDiagram()
		{
			// The diagram is bound to the graph in the same step that creates it, before any
			// element is added.
			Do(() => { graph = new StateGraph(store) { Name = "Door" }; diagram = new StateDiagram(store.DefaultPartition); diagram.ModelElement = graph; });
		}

		private T Element<T>(string name, State parent = null) where T : FlowElement
		{
			T element = null;
			// The element is built through the constructor taking a Store and property
			// assignments, and it always joins graph.FlowElements. With a parent it also joins
			// parent.Children, so a nested state counts in both.
			Do(() => { element = (T)Activator.CreateInstance(typeof(T), store, new PropertyAssignment[0]); element.Name = name; graph.FlowElements.Add(element); if (parent != null) parent.Children.Add(element); });
			return element;
		}

		protected override Diagram OpenedDiagram { get { return diagram; } }

		[Fact]
		public void ToolsMergeOntoTheDiagramOrIntoAState()
		{
			OpenDiagram();
			// Eight tools in all: six element tools are merged here, and Flow and CommentLink
			// serve as connectors in the next test.
			Assert.Equal(8, Tools().Count);
			foreach (string tool in new[] { "State", "StartPoint", "EndPoint", "Synchronization", "Condition", "Comment" })
				Do(() => Assert.NotNull(diagram.MergeElementGroupPrototype(Tool(tool).Prototype)));
			// There are five types, not six, because the Comment tool adds to graph.Comments; the
			// Condition tool yields a ConditionState.
			Assert.Equal(new[] { typeof(State), typeof(StartPoint), typeof(EndPoint), typeof(Synchronization), typeof(ConditionState) }, graph.FlowElements.Select(e => e.GetType()).ToArray());
			Assert.Equal(new[] { typeof(StateShape), typeof(StartShape), typeof(EndShape), typeof(SyncBarShape), typeof(ConditionStateShape) }, graph.FlowElements.Select(e => ShapeOf<ShapeElement>(e).GetType()).ToArray());
			ShapeOf<CommentBoxShape>(graph.Comments.Single());
			State closed = graph.FlowElements.OfType<State>().Single();
			// Merging the State tool onto a state's shape nests the new state: Children gets one
			// element and FlowElements goes from 5 to 6.
			Do(() => ShapeOf<StateShape>(closed).MergeElementGroupPrototype(Tool("State").Prototype));
			Assert.Single(closed.Children);
			Assert.Equal(6, graph.FlowElements.Count);
		}

		[Fact]
		public void ConnectorToolsMakeFlowsAndCommentLinksOrRefuse()
		{
			OpenDiagram();
			State closed = Element<State>("Closed"), open = Element<State>("Open");
			Comment note = null;
			Do(() => graph.Comments.Add(note = new Comment(store)));
			Assert.True(ConnectWith("Flow", closed, open));
			// A second Flow between the same pair is refused, while the reverse direction counts
			// as a new flow and is allowed.
			Assert.False(ConnectWith("Flow", closed, open));
			Assert.True(ConnectWith("Flow", open, closed));
			// A comment cannot start a Flow, and a CommentLink runs only from a comment to an
			// element, once per pair.
			Assert.False(ConnectWith("Flow", note, open));
			Assert.True(ConnectWith("CommentLink", note, open));
			Assert.False(ConnectWith("CommentLink", note, open));
			Assert.False(ConnectWith("CommentLink", open, note));
			Flow push = Flow.GetLinks(closed, open).Single();
			FlowConnector connector = ShapeOf<FlowConnector>(push);
			Assert.Same(ShapeOf<NodeShape>(closed), connector.FromShape);
			Assert.Single(diagram.NestedChildShapes.OfType<CommentConnector>());
		}

		[Fact]
		public void LabelsAreComputedAndShownAndNestedStatesStayInsideTheirParent()
		{
			OpenDiagram();
			State closed = Element<State>("Closed"), open = Element<State>("Open");
			Flow push = null;
			Do(() => push = (Flow)FlowBuilder.Connect(closed, open));
			Do(() => push.EventGuardEffectLabel = "push/swing");
			// The label is split at '/': "push/swing" gives guard "push" and effect "swing".
			Assert.Equal(new[] { "push", "swing" }, new[] { push.Guard, push.Effect });
			Assert.Equal("push/swing", Text(ShapeOf<FlowConnector>(push), "EventGuardEffectLabel"));
			Do(() => push.Effect = "");
			// With an empty effect, the label keeps its trailing separator as long as an event or
			// guard is present.
			Assert.Equal(new object[] { "push/", true, false }, new object[] { push.EventGuardEffectLabel, push.HasEventOrGuard, push.HasEffect });
			Do(() => push.EventAndGuardLabel = "pull/");
			Assert.Equal("pull", push.Guard); // the separator shown is not stored in the guard
			Do(() => { push.Effect = "swing"; push.EventGuardEffectLabel = ""; });
			Assert.Equal(new[] { "", "", "" }, new[] { push.Guard, push.Effect, push.EventAndGuardLabel }); // clearing the label clears both
			StateShape shape = ShapeOf<StateShape>(closed);
			// The EntryAction decorator stays hidden while the action is empty; once the action is
			// set, it shows it with an "entry/" prefix.
			Assert.False(ShapeElement.FindDecorator(shape.Decorators, "EntryAction").IsVisible(shape));
			Do(() => closed.EntryAction = "lock");
			Assert.Equal("entry/lock", closed.EntryActionLabel);
			Assert.True(ShapeElement.FindDecorator(shape.Decorators, "EntryAction").IsVisible(shape));
			Assert.Equal("entry/lock", Text(shape, "EntryAction"));

			Do(() => shape.AbsoluteBounds = new RectangleD(1, 1, 4, 3));
			State locked = Element<State>("Locked", closed);
			NodeShape inner = ShapeOf<StateShape>(locked);
			Do(() => inner.AbsoluteBounds = new RectangleD(2, 2, 1, 0.5));
			// Worked numbers: the parent sits at (1,1) and is 4 by 3, and the child is at (2,2).
			// Moving the parent to (3,1.5) shifts it by (2,0.5), so the child lands at (4,2.5).
			Do(() => shape.AbsoluteBounds = new RectangleD(3, 1.5, 4, 3));
			Assert.Equal(new RectangleD(4, 2.5, 1, 0.5), inner.AbsoluteBounds); // moved along with its parent
			// A 1 by 0.5 parent at (3,1.5) would end at x 4 and y 2, short of the child at
			// (4,2.5), so its bounds must grow to hold the child.
			Do(() => shape.AbsoluteBounds = new RectangleD(3, 1.5, 1, 0.5));
			Assert.True(shape.AbsoluteBounds.Contains(inner.AbsoluteBounds)); // the parent cannot shrink below its child
			Do(() => inner.AbsoluteBounds = new RectangleD(8, 2, 1, 0.5));
			Do(() => inner.AbsoluteBounds = new RectangleD(8, 2, 2, 1));
			Assert.Equal(new RectangleD(8, 2, 2, 1), inner.AbsoluteBounds); // a child wholly outside its parent grows, not collapses
		}

		[Fact]
		public void ClosuresCopyAndDeleteWhatTheGraphHoldsAndTwoOfOneNameAreReportedOnOpen()
		{
			OpenDiagram();
			State closed = Element<State>("Closed"), open = Element<State>("Open");
			Comment note = null;
			Do(() => { FlowBuilder.Connect(closed, open); graph.Comments.Add(note = new Comment(store) { Text = "n" }); });
			ElementGroup group = new ElementGroup(store.DefaultPartition);
			// Copying the graph of one state and merging it back into the graph makes a second
			// state named Closed.
			group.AddGraph(closed, true);
			Do(() => Assert.NotNull(graph.MergeElementGroupPrototype(group.CreatePrototype())));
			Assert.Equal(new[] { "Closed", "Open", "Closed" }, graph.FlowElements.Select(e => e.Name).ToArray());
			Assert.Single(Flow.GetLinks(closed, open)); // the flow is a reference: not copied
			ValidationController controller = new ValidationController();
			// The duplicate name surfaces through validation in the Open category as
			// AmbiguousMoniker, with Closed in its description.
			controller.Validate(store, ValidationCategories.Open);
			Assert.Contains(controller.ValidationMessages, m => m.Code == "AmbiguousMoniker" && m.Description.Contains("Closed"));
			Do(() => graph.Delete());
			Assert.True(closed.IsDeleted && open.IsDeleted && note.IsDeleted);
		}

		/// <summary>Loads model and diagram into a new store inside a transaction of the caller's, as the designer's document does.</summary>
		private StateGraph Load(string file, SerializationResult result, out Store loaded)
		{
			// The out store is set before loading, so callers see it even when the load returns
			// nothing.
			Store s = loaded = NewStore();
			return InLoadTransaction(s, () => StateDiagramsSerializationHelper.Instance.LoadModelAndDiagram(result, s, file, file + ".diagram", null, new ValidationController()));
		}

		[Fact]
		public void AModelSavedAndLoadedAgainHasTheSameElementsLinksAndShapes()
		{
			OpenDiagram();
			State closed = Element<State>("Closed"), open = Element<State>("Open");
			Do(() => ShapeOf<NodeShape>(closed).AbsoluteBounds = new RectangleD(1, 1, 4, 3));
			State locked = Element<State>("Locked", closed);
			StartPoint start = Element<StartPoint>("Start");
			ConditionState check = Element<ConditionState>("Check");
			Synchronization join = Element<Synchronization>("Join");
			EndPoint end = Element<EndPoint>("End");
			Do(() =>
			{
				ShapeOf<NodeShape>(locked).AbsoluteBounds = new RectangleD(1.5, 1.5, 1.5, 0.5);
				closed.EntryAction = "lock";
				// The ampersand and quotes here, and the newline and angle brackets in the comment
				// below, must come back unchanged after saving and loading.
				closed.ExitAction = "unlock & \"go\"";
				graph.TargetClass = "Door";
				FlowBuilder.Connect(start, closed);
				((Flow)FlowBuilder.Connect(closed, open)).EventGuardEffectLabel = "push/swing";
				FlowBuilder.Connect(open, check);
				FlowBuilder.Connect(check, join);
				FlowBuilder.Connect(join, end);
				Comment note = new Comment(store) { Text = "Twice\na <day>" };
				graph.Comments.Add(note);
				CommentReferencesSubjectsBuilder.Connect(note, locked);
			});
			string file = TempFile(".states");
			SerializationResult saved = new SerializationResult(), loaded = new SerializationResult();
			StateDiagramsSerializationHelper.Instance.SaveModelAndDiagram(saved, graph, file, diagram, file + ".diagram");
			Store other;
			StateGraph copy = Load(file, loaded, out other);
			Assert.Empty(saved);
			Assert.Empty(loaded);
			Assert.Equal("Door", copy.Name);
			// Describe sorts its lines, so element order does not matter. Names, property values,
			// link ends and each node shape's absolute bounds must all match.
			Assert.Equal(Describe(store, StateDiagramsDomainModel.DomainModelId), Describe(other, StateDiagramsDomainModel.DomainModelId));
			Assert.Equal(new[] { "Locked" }, copy.FlowElements.OfType<State>().Single(s => s.Name == "Closed").Children.Select(c => c.Name).ToArray());
		}

		[Theory]
		[InlineData("<stateGraph xmlns='http://schemas.example/dsltools/State' dslVersion='2.0.0.0' name='M' />", "2.0.0.0")]
		[InlineData("<stateGraph xmlns='http://schemas.example/dsltools/State' dslVersion='1.0.0.0' name='M'><flowElements><state name='A'><flowTo><flow><stateMoniker name='/M/Gone' /></flow></flowTo></state></flowElements></stateGraph>", "/M/Gone")]
		public void AFileWithAMistakeGivesItsMessage(string content, string message)
		{
			SerializationResult result = new SerializationResult();
			Store loaded;
			Load(TempFile(".states", content), result, out loaded);
			Assert.Contains(result, m => m.ToString().Contains(message));
		}

		[Fact]
		public void TemplateProcessingIsRefusedWithoutTheProEditionAndGeneratesTheLoadingCode()
		{
			TAStateDiagramsDirectiveProcessor processor = new TAStateDiagramsDirectiveProcessor();
			Assert.True(processor.IsDirectiveSupported("tastatediagrams"));
			AssertRefusedWithoutTheProEdition(processor);
			string file = TempFile(".states");
			// The generated code is checked as text. It must hold the field type, the domain model
			// registration, a load call with the file as a quoted literal and the diagram file
			// through a generated variable, and validation in the "open" category.
			string code = GeneratedCode(processor, "TAStateDiagrams", "StateGraph", file, "open");
			Assert.Contains("private dorbevo.Modelling.StateDiagrams.StateGraph modelValue;", code);
			Assert.Contains("this.AddDomainModel(typeof(dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel));", code);
			Assert.Contains("StateDiagramsSerializationHelper.Instance.LoadModelAndDiagram(serializationResult, this.Store, \"" + file + "\", TAStateDiagramsdiagramFileName, null, null);", code);
			Assert.Contains("this.ValidateStore(\"open\", this.Errors);", code);
		}
	}
}
