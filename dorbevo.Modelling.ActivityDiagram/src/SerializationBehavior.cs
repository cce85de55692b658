/*
 * Supplies the activity diagram serialization behaviour: the XML serializer to use for each domain
 * class, how references between elements are written and read as monikers, and how problems found
 * while loading are reported. The sealed singleton exposes a serializer list that is built once,
 * on first use, and kept in a static field. Subclasses can append their own entries to that list.
 * The moniker resolver takes the serializer directory built from such entries and asks it which
 * classes can be referenced and what their qualified names are. When a moniker fails, its
 * callbacks pass the problem to the static messages class, which formats a localized resource
 * string and adds it as a warning or error with its position.
 */
namespace dorbevo.Modelling.ActivityDiagram
{
	#region Namespaces

		using System;
		using System.CodeDom.Compiler;
		using System.Diagnostics;
		using System.Globalization;
		using System.Xml;
		using System.Xml.Schema;
		using System.Xml.Serialization;
		using System.Collections.Generic;
		using System.Collections.ObjectModel;
		using System.Windows.Forms;
		using System.ComponentModel.Design;
		using System.Diagnostics.CodeAnalysis;
		using System.Drawing.Design;
		using Microsoft.VisualStudio.Modeling;
		using Microsoft.VisualStudio.Modeling.Design;
		using Microsoft.VisualStudio.Modeling.Diagrams;
	#endregion

	#region ActivitySerializationBehaviorBase class
	/// <summary>
	/// DomainSerializationBehavior SerializationBehavior for Activities DSL
	/// </summary>
	public abstract class ActivitySerializationBehaviorBase : DomainXmlSerializationBehavior
	{
		#region Member variables
		/// <summary>
		/// Static, so one list is shared by every derived type in the process. It stays null until
		/// AllSerializers is first read and is never rebuilt, so only the CustomSerializerTypes of
		/// the first instance that reads it is ever used.
		/// </summary>
		private static List<DomainXmlSerializerDirectoryEntry> serializerTypes;
		#endregion
		#region Constructors
		/// <summary>
		/// ActivitySerializationBehaviorBase constructor. Should not be instantiated directly.
		/// </summary>
		protected ActivitySerializationBehaviorBase()
			: base()
		{
		}
		#endregion
		#region CustomSerializerTypes property
		/// <summary>
		/// SerializerTypes property. If assigned a non-null enumerable of DomainSerializerDirectoryEntry entries,
		/// then new serializers are for model element types in this domain are used instead of
		/// existing serializers. If there is no entry for a model element type or the property value is null,
		/// then the original serializer is used.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
		protected virtual ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> CustomSerializerTypes
		{
			// The base returns null, which AllSerializers treats as zero custom entries. An
			// override returns the entries to append after the built-in ones.
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return null;
			}
		}
		#endregion
		#region AllSerializers property
		/// <summary>
		/// All Serializers and the element type they serializers.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public override System.Collections.ObjectModel.ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> AllSerializers
		{
			// Builds the list on the first read only; later reads return a wrapper over the same
			// cached list.
			get
			{
				// The cached list is filled just once, so changes to CustomSerializerTypes after
				// the first read have no effect.
				if (serializerTypes == null)
				{
					// Serializers for elements in the Activities DSL, followed by entries
					// for any custom serializers.
					ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> customSerializerTypes = CustomSerializerTypes;
					// A null custom collection counts as zero, so the AddRange below is skipped.
					int customSerializerCount = customSerializerTypes == null ? 0 : customSerializerTypes.Count;
					// The capacity is the 30 built-in entries added below plus the custom count,
					// so with 2 custom entries the list starts at 32 and never has to grow.
					serializerTypes = new List<DomainXmlSerializerDirectoryEntry>(30 + customSerializerCount);
					// The built-in entries cover the model elements, then the relationships (from
					// FlowGraphHasComments), then the shapes and connectors, and finally the
					// diagram.
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(NamedElement.DomainClassId, typeof(NamedElementSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(FlowGraph.DomainClassId, typeof(FlowGraphSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(FlowElement.DomainClassId, typeof(FlowElementSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ObjectFlowElement.DomainClassId, typeof(ObjectFlowElementSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Task.DomainClassId, typeof(TaskSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(StartPoint.DomainClassId, typeof(StartPointSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(EndPoint.DomainClassId, typeof(EndPointSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(MergeBranch.DomainClassId, typeof(MergeBranchSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Synchronization.DomainClassId, typeof(SynchronizationSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ObjectInState.DomainClassId, typeof(ObjectInStateSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Comment.DomainClassId, typeof(CommentSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Actor.DomainClassId, typeof(ActorSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Flow.DomainClassId, typeof(FlowSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(FlowGraphHasComments.DomainClassId, typeof(FlowGraphHasCommentsSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(FlowGraphHasActors.DomainClassId, typeof(FlowGraphHasActorsSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(CommentReferencesSubjects.DomainClassId, typeof(CommentReferencesSubjectsSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ObjectFlow.DomainClassId, typeof(ObjectFlowSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ActorHasFlowElements.DomainClassId, typeof(ActorHasFlowElementsSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(TaskShape.DomainClassId, typeof(TaskShapeSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(CommentBoxShape.DomainClassId, typeof(CommentBoxShapeSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(MergeBranchShape.DomainClassId, typeof(MergeBranchShapeSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(EndShape.DomainClassId, typeof(EndShapeSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(StartShape.DomainClassId, typeof(StartShapeSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(SyncBarShape.DomainClassId, typeof(SyncBarShapeSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ObjectShape.DomainClassId, typeof(ObjectShapeSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ActorSwimLane.DomainClassId, typeof(ActorSwimLaneSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(CommentConnector.DomainClassId, typeof(CommentConnectorSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(FlowConnector.DomainClassId, typeof(FlowConnectorSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ObjectFlowConnector.DomainClassId, typeof(ObjectFlowConnectorSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ActivityDiagram.DomainClassId, typeof(ActivityDiagramSerializer)));

					// Append any custom serializers to the list.
					if(customSerializerCount > 0)
					{
						// Custom entries go after all 30 built-in ones, so the built-in order and
						// positions stay the same.
						serializerTypes.AddRange(customSerializerTypes);
					}
				}
				// Callers get a read-only view and cannot add to or remove from the shared cached
				// list.
				return serializerTypes.AsReadOnly();
			}
		}
		#endregion
	}
	#endregion
	#region ActivitySerializationBehavior class
	/// <summary>
	/// DomainSerializationBehavior SerializationBehavior for Activities DSL
	/// </summary>
	public sealed class ActivitySerializationBehavior : ActivitySerializationBehaviorBase
	{
		#region Constructors
		/// <summary>
		/// ActivitySerializationBehavior constructor
		/// </summary>
		private ActivitySerializationBehavior()
			:
			base()
		{
		}
		#endregion
		#region Singleton property
		/// <summary>
		/// Created lazily by Instance. The private constructor means this is the only way to get an
		/// instance.
		/// </summary>
		private static ActivitySerializationBehavior instance;
		/// <summary>
		/// Returns an instance of the ActivitySerializationBehavior type.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public static ActivitySerializationBehavior Instance
		{
			// Creates the instance on the first read and returns the same object on every later
			// read.
			get { return instance ?? (instance = new ActivitySerializationBehavior()); }
		}
		#endregion
	}
	#endregion
	#region ActivitySerializationBehaviorMonikerResolver class
	/// <summary>
	/// Resolves monikers against a store and uses the serializer directory to decide which domain
	/// classes can be referenced by moniker and how their qualified names are built.
	/// </summary>
	public class ActivitySerializationBehaviorMonikerResolver : SimpleMonikerResolver
	{
		#region Member variables
		/// <summary>
		/// Serializers are looked up here by domain class id. It is set only by the constructor.
		/// </summary>
		private DomainXmlSerializerDirectory directory;
		#endregion
		#region Constructors
		public ActivitySerializationBehaviorMonikerResolver(Store store, DomainXmlSerializerDirectory directory)
			: base(store)
		{
			#region Check inputs
			// A resolver without a directory could never monikerize anything, so construction
			// fails at once instead of later.
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			#endregion
			this.directory = directory;
		}
		#endregion
		#region Method overrides
		/// <summary>
		/// Returns true only when a serializer is registered for the class id and that serializer
		/// has a non-empty MonikerTagName. A disposed resolver, a missing directory or a null class
		/// info all give false.
		/// </summary>
		protected override bool CanBeMonikerized(DomainClassInfo domainClassInfo)
		{
			if (IsDisposed || directory == null || domainClassInfo == null)
			{
				return false;
			}
			// A class with no registered serializer gives null here, and the method then returns
			// false.
			DomainClassXmlSerializer serializer = directory.GetSerializer(domainClassInfo.Id);
			return serializer != null && !string.IsNullOrEmpty(serializer.MonikerTagName);
		}
		/// <summary>
		/// Returns string.Empty when disposed, when the element is null, or when no serializer is
		/// registered for its class. Otherwise it hands the naming to that serializer and passes
		/// the directory along so it can look up other serializers.
		/// </summary>
		protected override string CalculateQualifiedName(ModelElement mel)
		{
			if (IsDisposed || directory == null || mel == null)
			{
				return string.Empty;
			}
			string monikerName = string.Empty;
			DomainClassXmlSerializer serializer = directory.GetSerializer(mel.GetDomainClass().Id);
			if (serializer != null)
			{
				// The serializer decides the name's format, so two classes can build qualified
				// names in different ways.
				monikerName = serializer.CalculateQualifiedName(directory, mel);
			}
			return monikerName;
		}
		/// <summary>
		/// Records an error for the moniker that could not be resolved. A null result means nothing
		/// is recorded, and unlike the two callbacks below it does not call the base method.
		/// </summary>
		protected override void OnUnresolvedMoniker(SerializationResult serializationResult, Moniker moniker)
		{
			#region Check inputs
			if (serializationResult != null)
			#endregion
			{
			// UnresolvedMoniker throws ArgumentNullException if the moniker is null, even though
			// only the result is checked here.
			ActivitySerializationBehaviorSerializationMessages.UnresolvedMoniker(serializationResult, moniker);}
		}
		/// <summary>
		/// Adds a warning for the duplicate link first and then still runs the base behaviour.
		/// </summary>
		protected override void OnMonikerResolvedToDuplicateLink(SerializationResult serializationResult, Moniker moniker)
		{
			#region Check inputs
			if (serializationResult != null)
			#endregion
			{
			// Skipped when the result is null. The base call after it runs either way.
			ActivitySerializationBehaviorSerializationMessages.MonikerResolvedToDuplicateLink(serializationResult, moniker);}
			base.OnMonikerResolvedToDuplicateLink(serializationResult, moniker);
		}
		/// <summary>
		/// Adds an error naming both matching elements and then runs the base behaviour. The
		/// message method throws if the moniker or either element is null, because only the context
		/// is checked here.
		/// </summary>
		protected override void OnAmbiguousMoniker(SerializationContext context, string moniker, ModelElement element1, ModelElement element2)
		{
			#region Check inputs
			if (context != null) 
			#endregion
			{
			ActivitySerializationBehaviorSerializationMessages.AmbiguousMoniker(context, moniker, element1, element2);}
			base.OnAmbiguousMoniker(context, moniker, element1, element2);
		}
		/// <summary>
		/// The message is read from the resources each time, in the current UI culture of the
		/// resource manager, under the key CannotOpenDocument.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
		protected override string UnresolvedMonikerExceptionMessage
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return ActivitySerializationBehaviorSerializationMessages.ResourceManager.GetString("CannotOpenDocument");
			}
		}
		#endregion
	}
	#endregion
	#region ActivitySerializationBehaviorSerializationMessages class
	/// <summary>
	/// Each method checks its required arguments and throws ArgumentNullException for null ones
	/// (and for empty strings where IsNullOrEmpty is used). It then looks up a resource string by
	/// key, formats it with the current culture, and adds it to the context or result as a warning
	/// or an error.
	/// </summary>
	public static class ActivitySerializationBehaviorSerializationMessages
	{
	#region Resource Manager
		[System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public static System.Resources.ResourceManager ResourceManager
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Every message in this class comes from the domain model's shared resource
				// manager, so adding a message means adding its key there.
				return ActivityDomainModel.SingletonResourceManager;
			}
		}
	#endregion
	#region Error Messages
		/// <summary>
		/// A warning that the target namespace maps to more than one schema. Both strings must be
		/// non-empty.
		/// </summary>
		public static void AmbiguousSchema(SerializationContext serializationContext, XmlReader reader, string targetNamespace, string schemaPath)
		{
			#region Check inputs

			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			if (string.IsNullOrEmpty(targetNamespace))
			{
				throw new ArgumentNullException("targetNamespace");
			}
			if (string.IsNullOrEmpty(schemaPath))
			{
				throw new ArgumentNullException("schemaPath");
			}
			#endregion
			// If the reader does not implement IXmlLineInfo, the cast gives null and the message
			// has no line position.
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString("AmbiguousSchema"), targetNamespace, schemaPath), reader as IXmlLineInfo, new KeyValuePair<string, object>[] { });
		}
		/// <summary>
		/// A warning that a relationship was found in one form where the full form was expected.
		/// The current element name comes from the reader.
		/// </summary>
		public static void ExpectingFullFormRelationship(SerializationContext serializationContext, XmlReader reader, Type relationshipType)
		{
			#region Check inputs

			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			if (relationshipType == null)
			{
				throw new ArgumentNullException("relationshipType");
			}
			#endregion
			// Format arguments are the reader's current element name, then the relationship type's
			// short name, matching the order the resource string expects.
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString("ExpectingFullFormRelationship"), reader.Name, relationshipType.Name), reader as IXmlLineInfo, new KeyValuePair<string, object>[] { });
		}
		/// <summary>
		/// Unlike the full-form warning above, only the relationship type name goes into the text.
		/// The reader is used only for the position.
		/// </summary>
		public static void ExpectingShortFormRelationship(SerializationContext serializationContext, XmlReader reader, Type relationshipType)
		{
			#region Check inputs

			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			if (relationshipType == null)
			{
				throw new ArgumentNullException("relationshipType");
			}
			#endregion
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString("ExpectingShortFormRelationship"), relationshipType.Name), reader as IXmlLineInfo, new KeyValuePair<string, object>[] { });
		}
		/// <summary>
		/// A warning that a property value was dropped. It takes the same arguments as
		/// InvalidPropertyValue below, which reports an error instead.
		/// </summary>
		public static void IgnoredPropertyValue(SerializationContext serializationContext, XmlReader reader, string propertyName, Type propertyType, string value)
		{
			#region Check inputs

			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			if (propertyType == null)
			{
				throw new ArgumentNullException("propertyType");
			}
			if (string.IsNullOrEmpty(propertyName))
			{
				throw new ArgumentNullException("propertyName");
			}
			// A null value is replaced with the text "<null>", so the message still shows that
			// there was no value.
			if (value == null)
			{
				value = "<null>";
			}
			#endregion
			// Format order is the value, then the property name, then the property type's short
			// name.
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString("IgnoredPropertyValue"), value, propertyName, propertyType.Name), reader as IXmlLineInfo, new KeyValuePair<string, object>[] { });
		}
		/// <summary>
		/// A warning that an element had no id and got the new id that is passed in.
		/// </summary>
		public static void MissingId(SerializationContext serializationContext, XmlReader reader, Guid newId)
		{
			#region Check inputs

			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			#endregion
			// The D format writes the Guid as 32 hex digits in hyphen-separated groups.
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString("MissingId"), newId.ToString("D", System.Globalization.CultureInfo.CurrentCulture)), reader as IXmlLineInfo, new KeyValuePair<string, object>[] { });
		}
		/// <summary>
		/// A warning tied to the moniker's own location and line and column, not to a reader,
		/// because monikers are resolved after reading.
		/// </summary>
		public static void MonikerResolvedToDuplicateLink(SerializationResult serializationResult, Moniker moniker)
		{
			#region Check inputs

			if (serializationResult == null)
			{
				throw new ArgumentNullException("serializationResult");
			}
			if (moniker == null)
			{
				throw new ArgumentNullException("moniker");
			}
			#endregion
			SerializationUtilities.AddMessage(serializationResult, moniker.Location, SerializationMessageKind.Warning, string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString("MonikerResolvedToDuplicateLink"), moniker.MonikerName), moniker.Line, moniker.Column, new KeyValuePair<string, object>[] { });
		}
		/// <summary>
		/// A warning that no schema was found for the target namespace, which must be non-empty.
		/// </summary>
		public static void NoSchema(SerializationContext serializationContext, XmlReader reader, string targetNamespace)
		{
			#region Check inputs

			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			if (string.IsNullOrEmpty(targetNamespace))
			{
				throw new ArgumentNullException("targetNamespace");
			}
			#endregion
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString("NoSchema"), targetNamespace), reader as IXmlLineInfo, new KeyValuePair<string, object>[] { });
		}
		/// <summary>
		/// The message text is used as-is, with no resource lookup or formatting, but it must be
		/// non-empty.
		/// </summary>
		public static void SchemaValidationError(SerializationContext serializationContext, XmlReader reader, string message)
		{
			#region Check inputs

			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			if (string.IsNullOrEmpty(message))
			{
				throw new ArgumentNullException("message");
			}
			#endregion
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, message, reader as IXmlLineInfo, new KeyValuePair<string, object>[] { });
		}
		/// <summary>
		/// A warning naming the element the reader is positioned on.
		/// </summary>
		public static void UnexpectedXmlElement(SerializationContext serializationContext, XmlReader reader)
		{
			#region Check inputs

			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			#endregion
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString("UnexpectedXmlElement"), reader.Name), reader as IXmlLineInfo, new KeyValuePair<string, object>[] { });
		}
	#endregion
	#region Connection Error Messages
		/// <summary>
		/// An error that one moniker matched two elements. The text includes the moniker and the
		/// names of both elements.
		/// </summary>
		public static void AmbiguousMoniker(SerializationContext serializationContext, string moniker, ModelElement element1, ModelElement element2)
		{
			#region Check inputs
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (moniker == null)
			{
				throw new ArgumentNullException("moniker");
			}
			if (element1 == null)
			{
				throw new ArgumentNullException("element1");
			}
			if (element2 == null)
			{
				throw new ArgumentNullException("element2");
			}
			#endregion
			// The line info is null because there is no reader here, so the error has no file
			// position.
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("AmbiguousMoniker"), moniker, SerializationUtilities.GetElementName(element1), SerializationUtilities.GetElementName(element2)), null, new KeyValuePair<string, object>[] { });
		}
		/// <summary>
		/// An error that elements of the named domain class cannot be referenced by moniker.
		/// </summary>
		public static void CannotMonikerizeElement(SerializationContext serializationContext, string domainClassName)
		{
			#region Check inputs
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (string.IsNullOrEmpty(domainClassName))
			{
				throw new ArgumentNullException("domainClassName");
			}
			#endregion
			// Added straight to the context's result with a null location and line and column 0,
			// because no moniker or reader position is available.
			SerializationUtilities.AddMessage(serializationContext.Result, null, SerializationMessageKind.Error, string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("CannotMonikerizeElement"), domainClassName), 0, 0, new KeyValuePair<string, object>[] { });
		}
		/// <summary>
		/// An error that a relationship's reference could not be connected. The relationship type
		/// is given as a non-empty name string, not as a Type.
		/// </summary>
		public static void DanglingRelationship(SerializationContext serializationContext, XmlReader reader, string relationshipType)
		{
			#region Check inputs

			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			if (string.IsNullOrEmpty(relationshipType))
			{
				throw new ArgumentNullException("relationshipType");
			}
			#endregion
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString("DanglingRelationship"), relationshipType), reader as IXmlLineInfo, new KeyValuePair<string, object>[] { });
		}
		/// <summary>
		/// The error form of IgnoredPropertyValue. It uses the same checks, the same "&lt;null&gt;"
		/// substitution and the same format order.
		/// </summary>
		public static void InvalidPropertyValue(SerializationContext serializationContext, XmlReader reader, string propertyName, Type propertyType, string value)
		{
			#region Check inputs

			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			if (propertyType == null)
			{
				throw new ArgumentNullException("propertyType");
			}
			if (string.IsNullOrEmpty(propertyName))
			{
				throw new ArgumentNullException("propertyName");
			}
			if (value == null)
			{
				value = "<null>";
			}
			#endregion
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString("InvalidPropertyValue"), value, propertyName, propertyType.Name), reader as IXmlLineInfo, new KeyValuePair<string, object>[] { });
		}
		/// <summary>
		/// An error that the required moniker attribute, named by its attribute name, was missing
		/// on the current element.
		/// </summary>
		public static void MissingMoniker(SerializationContext serializationContext, XmlReader reader, string monikerAttributeName)
		{
			#region Check inputs

			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			if (string.IsNullOrEmpty(monikerAttributeName))
			{
				throw new ArgumentNullException("monikerAttributeName");
			}
			#endregion
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString("MissingMoniker"), monikerAttributeName), reader as IXmlLineInfo, new KeyValuePair<string, object>[] { });
		}
		/// <summary>
		/// Reported as an error. The duplicate-link case above is only a warning. Like that case,
		/// it uses the moniker's own location.
		/// </summary>
		public static void UnresolvedMoniker(SerializationResult serializationResult, Moniker moniker)
		{
			#region Check inputs

			if (serializationResult == null)
			{
				throw new ArgumentNullException("serializationResult");
			}
			if (moniker == null)
			{
				throw new ArgumentNullException("moniker");
			}
			#endregion
			SerializationUtilities.AddMessage(serializationResult, moniker.Location, SerializationMessageKind.Error, string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString("UnresolvedMoniker"), moniker.MonikerName), moniker.Line, moniker.Column, new KeyValuePair<string, object>[] { });
		}
		/// <summary>
		/// An error that the file's version differs from the expected one. Both versions must be
		/// non-null.
		/// </summary>
		public static void VersionMismatch(SerializationContext serializationContext, XmlReader reader, Version expectedVersion, Version actualVersion)
		{
			#region Check inputs
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			if (expectedVersion == null)
			{
				throw new ArgumentNullException("expectedVersion");
			}
			if (actualVersion == null)
			{
				throw new ArgumentNullException("actualVersion");
			}
			#endregion
			// The actual version comes first, then the expected one. ToString(4) throws
			// ArgumentException unless a version has all four components (major, minor, build and
			// revision) defined.
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString("VersionMismatch"), actualVersion.ToString(4), expectedVersion.ToString(4)), reader as IXmlLineInfo, new KeyValuePair<string, object>[] { });
		}
	#endregion
	}
	#endregion
}
