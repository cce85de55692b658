using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using System.Xml.Schema;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
namespace dorbevo.Modelling.Components
{
	#region ComponentDiagramSerializer

	/// <summary>
	/// Serializer to write and read elements and monikers from their Xml format
	/// </summary>
	public class ComponentDiagramSerializer : DiagramSerializer
	{
		#region Constructor
		/// <summary>
		/// ComponentDiagramSerializer Constructor
		/// </summary>
		public ComponentDiagramSerializer()
			: base()
		{
		}
		#endregion
		#region Members
		/// <summary>
		/// Built lazily on the first tag that is not "componentDiagram", then reused for the life
		/// of this serializer. Maps an XML tag name to the concrete descendant class that tag
		/// creates.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Moniker counterpart of derivedClasses. It is built lazily as well, and from every
		/// descendant, abstract ones included.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#endregion
		#region Public Methods
		/// <summary>
		/// Xml tag name of an element
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				// TryCreateInstance compares the reader's local name against this value using
				// current-culture rules.
				return "componentDiagram";
			}
		}

		/// <summary>
		/// Moniker tag name of an moniker
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				// An empty moniker tag means diagrams have no moniker form. The moniker resolver's
				// CanBeMonikerized returns false for such classes, and the moniker lookup table
				// skips empty names.
				return String.Empty;
			}
		}

		/// <summary>
		/// Identifying attribute of a moniker
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				return String.Empty;
			}
		}

		#endregion

		#region Reading

		/// <summary>
		/// Reads the properties and child elements of a ComponentDiagram from Xml.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The ComponentDiagram being read.</param>
		/// <param name="reader">XmlReader positioned on the Xml element of the ComponentDiagram.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			#region Check Parameters
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			#endregion

			// read the properties stored as Xml attributes
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// An empty element such as <componentDiagram/> has no children, so the child loop is
			// skipped. The same happens when reading attributes has already failed the result.
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);
				// The loop stops at the diagram's end tag (not an Element), at end of input, or
				// once any step fails the result.
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					base.ReadElements(serializationContext, element, reader);
					// ReadElements consumes every child it recognises. If the reader still sits on
					// a start tag afterwards, that child was not consumed.
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						// the element is not known - report and skip it
						ComponentsDesignerSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						// Skipping moves the reader forward. Without it the loop would see the
						// same unknown element on every pass and never end.
						SerializationUtilities.Skip(reader);
					}
				}
			}
			// move past the end of this element
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Handles reading the specified Xml element into an instance of ComponentDiagram
		/// </summary>
		/// <returns>The model element read, or a null reference (Nothing in Visual Basic) in case of failure.</returns>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader where the cursor is positioned on the root Xml element for the model element being read and an instance of ComponentDiagram needs to be created.</param>
		/// <param name="partition">The partition where the element will be created.</param>
		/// <remarks>The Read method will create an instance of ComponentDiagram and then call ComponentDiagramSerializer.Read to ask the type as appropriate to read the element from the Xml content and populate correctly the properties.</remarks>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region Check Parameters
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			if (partition == null)
			{
				throw new ArgumentNullException("partition");
			}
			#endregion
			
			ModelElement element = null;
			// The result is null when the context has already failed, at end of input, or when the
			// reader is not on a start tag. A tag matching no known class also gives null.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string xmlTagName = reader.LocalName;
				// check if this matches this serializers XmlTagName
				if (String.Compare(xmlTagName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					// An exact match on "componentDiagram" creates the base ComponentDiagram. Any
					// other tag may still belong to a descendant class.
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// construct the derived classes lookup table
					if (this.derivedClasses == null)
					{
						// Built on the first unmatched tag only. Later calls reuse the table even
						// if other tags are read.
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo domainClass = null;
					// check in the lookup table if there is some serializer whose tag name matches the current element
					if (this.derivedClasses.TryGetValue(xmlTagName, out domainClass) && domainClass!=null)
					{
						// The descendant's own serializer creates the instance, so the element
						// gets its concrete class.
						ComponentDiagramSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(domainClass.Id) as ComponentDiagramSerializer;
						element = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}
		/// <summary>
		/// Create a new instance of ComponentDiagram to be loaded from the Xml
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new ComponentDiagram(partition);
		}
		/// <summary>
		/// Constructs the derived classes lookup table
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{                            
			// Uses the current-culture comparer so lookups agree with the String.Compare used in
			// TryCreateInstance.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);			
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(ComponentDiagram.DomainClassId);
			// get all the domain classes derived from ComponentDiagram
			ReadOnlyCollection<DomainClassInfo> derivedClassesList = domainClass.AllDescendants;
			if (derivedClassesList != null)
			{
				foreach (DomainClassInfo derivedClass in derivedClassesList)
				{
					// ignore abstract classes
					Type derivedClassImplementationType = derivedClass.ImplementationClass;
					// Abstract classes cannot be instantiated, so their tags are never mapped.
					if (!derivedClassImplementationType.IsAbstract)
					{
						// find the DomainClassXmlSerializer for this class
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);						
						if (serializer != null)
						{
							// get the Xml tag name for the class
							string xmlTagName = serializer.XmlTagName;			
							// Classes with an empty tag are left out. Two descendants sharing one
							// tag would make Dictionary.Add throw ArgumentException.
							if (!String.IsNullOrEmpty(xmlTagName))
							{
								// add an entry in the table which says that a element with this tag name should be 
								// serialized by the serializer for this domain class
								derivedClasses.Add(xmlTagName, derivedClass);
							}
						}
					}
				}				
			}
		}
		#endregion
		#region Monikers
		/// <summary>
		/// Create a new instance of ComponentDiagram in its moniker form
		/// </summary>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			#region Check Parameters
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			if (sourceRolePlayer == null)
			{
				throw new ArgumentNullException("sourceRolePlayer");
			}
			if (partition == null)
			{
				throw new ArgumentNullException("partition");
			}
			#endregion

			Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string xmlTagName = reader.LocalName;
				// check if this matches this serializers MonikerTagName
				if (String.Compare(xmlTagName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// construct the derived classes lookup table
					if (this.derivedClassMonikers == null)
					{
						// Unlike the instance table, this one does not filter out abstract
						// classes.
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo domainClass = null;
					// check in the lookup table if there is some serializer whose tag name matches the current element
					if (this.derivedClassMonikers.TryGetValue(xmlTagName, out domainClass) && domainClass != null)
					{
						ComponentDiagramSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(domainClass.Id) as ComponentDiagramSerializer;
						moniker = derivedClassSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}
		/// <summary>
		/// Handles reading the specified Xml element into an instance of ComponentDiagram
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Diagrams are never referenced by moniker, so any call here throws.
			throw new NotSupportedException();
		}
		/// <summary>
		/// Constructs the derived class monikers lookup table
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(ComponentDiagram.DomainClassId);
			// get all the domain classes derived from ComponentDiagram
			ReadOnlyCollection<DomainClassInfo> derivedClassesList = domainClass.AllDescendants;
			if (derivedClassesList != null)
			{
				foreach (DomainClassInfo derivedClass in derivedClassesList)
				{
					// find the DomainClassXmlSerializer for this class
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (serializer != null)
					{
						// get the Xml tag name for the class
						string monikerTagName = serializer.MonikerTagName;
						if (!String.IsNullOrEmpty(monikerTagName))
						{
							// add an entry in the table which says that a element with this tag name should be 
							// serialized by the serializer for this domain class
							derivedClassMonikers.Add(monikerTagName, derivedClass);
						}
					}
				}
			}
		}
		/// <summary>
		/// Handles writing the moniker to the Xml file.
		/// </summary>
		/// <remarks>
		/// This assumes that the default moniker routines are to be used.
		///  You may override this method to customize it, especially if you created your
		///  own moniker. 
		///	
		///  When overriding this method, it is recommended that you first call the base class implementation
		///  and then do extra steps after that before the method exits.
		/// </remarks>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Nothing is written to the XML. A message is added to the serialization result
			// instead.
			ComponentsDesignerSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ComponentDiagram");
		}
		#endregion

		#region Writing

		/// <summary>
		/// Handles writing this DomainClassXmlSerializer's particular model element to Xml.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="element">Model element to serialize.</param>
		/// <param name="writer">Xml Writer.</param>
		/// <param name="rootElementSettings">Root Element Settings.</param>
		/// <remarks>
		/// <para>This assumes that the default persistence routines are to be used.
		/// You may override this method to customize it, especially if you created your
		/// own element persistence.
		/// </para>
		/// <para>
		/// When overriding this method, it is recommended that you first call the base class implementation
		/// and then do extra steps after that before the method exits.
		/// </para>
		/// </remarks>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			#region Check Parameters
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			if (writer == null)
			{
				throw new ArgumentNullException("writer");
			}
			#endregion

			#region Write <element>
			// The namespace is written only when the settings supply a non-empty one. Otherwise
			// the root element is unqualified.
			if (rootElementSettings != null && !String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}

			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}
			#endregion

			#region Write Properties
			// Attributes must be written before any child element. XmlWriter rejects an attribute
			// once element content has started.
			WritePropertiesAsAttributes(serializationContext, element, writer);
			if (!serializationContext.Result.Failed)
			{
				// Children are skipped after a failure, but the end tag below is still written so
				// the open element is closed.
				WriteElements(serializationContext, element, writer);
			}
			#endregion
			#region Write </element> 
			writer.WriteEndElement();
			#endregion
		}

		/// <summary>
		/// Retrieves the Qualified Name for this model element to use during serialization
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory.</param>
		/// <param name="element">Model element to serialize.</param>
		public override String CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Check Parameters
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			#endregion

			ComponentDiagram diagram = element as ComponentDiagram;
			// it has an implicit reference model element, by virtue of which it 
			// makes sense. This could also be the partition in which it resides.
			ModelElement impliedParent = DomainClassInfo.FindEmbeddingElement(diagram);
			// A diagram with no embedding element gets an empty name. Otherwise the name is
			// whatever the embedding element's serializer computes.
			if (impliedParent != null)
			{
				// get its qualified name
				DomainClassXmlSerializer serializer = directory.GetSerializer(impliedParent.GetDomainClass().Id);
				return serializer.CalculateQualifiedName(directory, impliedParent);
			}
			else
			{
				return String.Empty;
			}
		}
		/// <summary>
		/// Retrieves the Qualifier info for this model element to use during monikerization
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory.</param>
		/// <param name="element">Model element to serialize.</param>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Check Parameters
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			#endregion

			ComponentDiagram diagram = element as ComponentDiagram;
			// it has an implicit reference model element, by virtue of which it 
			// makes sense. This could also be the partition in which it resides.
			ModelElement impliedParent = DomainClassInfo.FindEmbeddingElement(diagram);
			// Same rule as CalculateQualifiedName: the qualifier comes from the embedding element,
			// or is empty without one.
			if (impliedParent != null)
			{
				// get its qualified name
				DomainClassXmlSerializer serializer = directory.GetSerializer(impliedParent.GetDomainClass().Id);
				return serializer.GetMonikerQualifier(directory, impliedParent);
			}
			else
			{
				return String.Empty;
			}
		}

		/// <summary>
		/// Handle the reading of the root Xml element, which has information about the Xml schema and version number
		/// associated with this file. This method verifies that the version number is valid and checks the XML using Xml schema
		/// validator.
		/// </summary>
		/// <param name="serializationContext">Serialization Context</param>
		/// <param name="element">Element that needs to be read</param>
		/// <param name="reader">XML Content Reader</param>
		/// <param name="schemaResolver">Schema Resolver</param>
		public override void ReadRootElement(SerializationContext serializationContext, ModelElement element, XmlReader reader, ISchemaResolver schemaResolver)
		{
			#region Check Parameters
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			#endregion

			// The version is checked on the root element before any validation. Reading continues
			// only if the result is not failed afterwards.
			CheckVersion(serializationContext, reader);
			if (!serializationContext.Result.Failed)
			{
				// With no resolver, or a root element without a namespace, the content is read
				// unvalidated.
				if (schemaResolver != null)
				{
					// check if the reader has the schema specified
					string schemaTargetNamespace = reader.NamespaceURI;
					if (!String.IsNullOrEmpty(schemaTargetNamespace))
					{
						// resolve to the correct schema.
						IList<string> schemaFiles = schemaResolver.ResolveSchema(schemaTargetNamespace);
						// When several schemas match, the first one is used and the ambiguity is
						// reported.
						if (schemaFiles != null && schemaFiles.Count > 0)
						{
							// choose the first schema that we find.
							if (schemaFiles.Count > 1)
							{
								// Display a message to the user that there is a problem with the dsl package files.
								ComponentsDesignerSerializationBehaviorSerializationMessages.AmbiguousSchema(serializationContext, reader, schemaTargetNamespace, schemaFiles[0]);
							}
							// Create an XmlReader with the correct schema set for performing validation
							XmlSchemaSet set = new XmlSchemaSet(reader.NameTable);
							// The schema set shares the reader's name table, so names are atomised
							// the same way in both.
							set.Add(schemaTargetNamespace, schemaFiles[0]);
							XmlReaderSettings readerSettings = new XmlReaderSettings();
							// Auto lets the validating wrapper start from the reader's current
							// position, which is already on the root element.
							readerSettings.ConformanceLevel = ConformanceLevel.Auto;
							readerSettings.ValidationType = ValidationType.Schema;
							readerSettings.Schemas = set;
							ComponentsDesignerSerializationBehaviorSchemaValidationCallback callback = new ComponentsDesignerSerializationBehaviorSchemaValidationCallback(serializationContext);
							// Validation problems are turned into messages through this handler.
							// Without a handler, XmlReader throws XmlSchemaValidationException on
							// the first error.
							readerSettings.ValidationEventHandler += new System.Xml.Schema.ValidationEventHandler(callback.Handler);
                                    using (XmlReader schemaReader = XmlReader.Create(reader, readerSettings))
							{
								// Set after creation because the handler needs the validating
								// reader itself to report positions.
								callback.Reader = schemaReader;
								// Let the base class read the model element. 
								Read(serializationContext, element, schemaReader);
							}
							// Prevents the content from being read a second time through the
							// unvalidated reader below.
							return;
						}
						else
						{
							// The required schema was not found. Display a message to the user that there is a problem with the dsl package files.
							ComponentsDesignerSerializationBehaviorSerializationMessages.NoSchema(serializationContext, reader, schemaTargetNamespace);
						}
					}
				}
				// Xml content is not validated - let the base class read the model element
				Read(serializationContext, element, reader);
			}
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Forwards schema validation events to the serialization messages, tagged with the
		/// validating reader's position.
		/// </summary>
		private sealed class ComponentsDesignerSerializationBehaviorSchemaValidationCallback
		{
			private XmlReader reader;
			private SerializationContext serializationContext;

			internal ComponentsDesignerSerializationBehaviorSchemaValidationCallback(SerializationContext serializationContext)
			{
				this.serializationContext = serializationContext;
			}

			internal XmlReader Reader
			{
				[DebuggerStepThrough]
				set { this.reader = value; }
			}

			internal void Handler(object sender, System.Xml.Schema.ValidationEventArgs args)
			{
				// With no context, validation events are dropped.
				if (this.serializationContext != null)
				{
					ComponentsDesignerSerializationBehaviorSerializationMessages.SchemaValidationError(this.serializationContext, this.reader, args.Message);
				}
			}
		}

		private static void CheckVersion(SerializationContext serializationContext, XmlReader reader)
		{
			// Must equal the version WriteRootElement writes. Version equality compares all four
			// parts, so "1.0" (build and revision -1) counts as a mismatch with 1.0.0.0.
			Version expected = new Version("1.0.0.0");
			string versionAttribute = reader.GetAttribute("dslVersion");
			// A missing dslVersion attribute is accepted with no message.
			if (versionAttribute != null)
			{
				// Parse errors are reported instead of thrown. "1" gives ArgumentException, "1.x"
				// gives FormatException, and a part above Int32.MaxValue gives OverflowException.
				try
				{
					Version fileVersion = new Version(versionAttribute);
					if (fileVersion != expected)
					{
						ComponentsDesignerSerializationBehaviorSerializationMessages.VersionMismatch(serializationContext, reader, expected, fileVersion);
					}
				}
				catch (ArgumentException ex)
				{
					ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(Version), versionAttribute);
				}
				catch (FormatException ex2)
				{
					ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(Version), versionAttribute);
				}
				catch (OverflowException ex3)
				{
					ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(Version), versionAttribute);
				}
			}
		}
		#endregion
		#region Writing
		/// <summary>
		/// Writes the root element of this DomainClassXmlSerializer's particular model element to Xml.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="element">Model element to serialize.</param>
		/// <param name="writer">Xml Writer.</param>
		/// <remarks>
		/// <para>This assumes that the default persistence routines are to be used.
		/// You may override this method to customize it, especially if you created your
		/// own element persistence.
		/// </para>
		/// <para>
		/// When overriding this method, it is recommended that you first call the base class implementation
		/// and then do extra steps after that before the method exits.
		/// </para>
		/// </remarks>
		public override void WriteRootElement(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			#region Check Parameters
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			if (writer == null)
			{
				throw new ArgumentNullException("writer");
			}
			#endregion
			// update the version
			RootElementSettings rootElementSettings = new RootElementSettings();
			// Must match the expected version in CheckVersion, or files written here would be
			// reported as mismatched when read back.
			rootElementSettings.Version = new Version("1.0.0.0");
			Write(serializationContext, element, writer, rootElementSettings);
		}
		#endregion
	}
	#endregion
	#region ComponentsDesignerSerializationBehavior
	/// <summary>
	/// The Serialization Behavior Class for Components Designer DSL
	/// </summary>
	public abstract class ComponentsDesignerSerializationBehaviorBase : DomainXmlSerializationBehavior
	{
		/// <summary>
		/// Static, so one list is shared by every instance of every subclass and built only once.
		/// </summary>
		private static List<DomainXmlSerializerDirectoryEntry> serializerTypes;
		#region Constructor
		/// <summary>
		/// ComponentsDesignerSerializationBehavior Constructor
		/// </summary>
		protected ComponentsDesignerSerializationBehaviorBase()
			: base()
		{
		}
		#endregion
		#region Overrides
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
		protected virtual ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> CustomSerializerTypes
		{
			[DebuggerStepThrough]
			get
			{
				// Null means no custom serializers. Subclasses override this to append entries
				// after the built-in ones.
				return null;
			}
		}
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public override ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> AllSerializers
		{
			get
			{
				// CustomSerializerTypes is read only on the first access. The custom entries of
				// whichever instance builds the list apply to all instances.
				if (serializerTypes == null)
				{
					ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> customSerializerTypes = CustomSerializerTypes;
					int customSerializerTypesCount = (customSerializerTypes == null ? 0 : customSerializerTypes.Count);
					// 24 is the number of built-in entries added below, so the list never needs to
					// grow.
					serializerTypes = new List<DomainXmlSerializerDirectoryEntry>(24 + customSerializerTypesCount);
             		serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(NamedElement.DomainClassId, typeof(global::dorbevo.Modelling.Components.NamedElementSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ComponentModel.DomainClassId, typeof(global::dorbevo.Modelling.Components.ComponentModelSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Component.DomainClassId, typeof(global::dorbevo.Modelling.Components.ComponentSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ComponentPort.DomainClassId, typeof(global::dorbevo.Modelling.Components.ComponentPortSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(InPort.DomainClassId, typeof(global::dorbevo.Modelling.Components.InPortSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(OutPort.DomainClassId, typeof(global::dorbevo.Modelling.Components.OutPortSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Comment.DomainClassId, typeof(global::dorbevo.Modelling.Components.CommentSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Commentable.DomainClassId, typeof(global::dorbevo.Modelling.Components.CommentableSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Connection.DomainClassId, typeof(global::dorbevo.Modelling.Components.ConnectionSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ComponentHasPorts.DomainClassId, typeof(global::dorbevo.Modelling.Components.ComponentHasPortsSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ComponentModelHasComments.DomainClassId, typeof(global::dorbevo.Modelling.Components.ComponentModelHasCommentsSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ComponentModelHasComponents.DomainClassId, typeof(global::dorbevo.Modelling.Components.ComponentModelHasComponentsSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Generalization.DomainClassId, typeof(global::dorbevo.Modelling.Components.GeneralizationSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(CommentReferencesSubjects.DomainClassId, typeof(global::dorbevo.Modelling.Components.CommentReferencesSubjectsSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ComponentReferencesChildren.DomainClassId, typeof(global::dorbevo.Modelling.Components.ComponentReferencesChildrenSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(InPortShape.DomainClassId, typeof(global::dorbevo.Modelling.Components.InPortShapeSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(OutPortShape.DomainClassId, typeof(global::dorbevo.Modelling.Components.OutPortShapeSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ComponentShape.DomainClassId, typeof(global::dorbevo.Modelling.Components.ComponentShapeSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(CommentBoxShapeBase.DomainClassId, typeof(global::dorbevo.Modelling.Components.CommentBoxShapeSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ComponentPortShape.DomainClassId, typeof(global::dorbevo.Modelling.Components.ComponentPortShapeSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(AssociationLink.DomainClassId, typeof(global::dorbevo.Modelling.Components.AssociationLinkSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(GeneralizationLink.DomainClassId, typeof(global::dorbevo.Modelling.Components.GeneralizationLinkSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(CommentLink.DomainClassId, typeof(global::dorbevo.Modelling.Components.CommentLinkSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ComponentDiagram.DomainClassId, typeof(global::dorbevo.Modelling.Components.ComponentDiagramSerializer)));
					if (customSerializerTypesCount > 0)
					{
						// Custom entries come after all built-in entries.
						serializerTypes.AddRange(customSerializerTypes);
					}
				}
				// Callers get a read-only wrapper and cannot change the shared list.
				return serializerTypes.AsReadOnly();

			}
		}
		#endregion
	}
	#endregion
}
