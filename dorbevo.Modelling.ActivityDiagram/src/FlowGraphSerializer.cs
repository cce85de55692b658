/*
 * Reads and writes FlowGraph model elements as XML for the modeling store. Reading starts at
 * ReadRootElement, which checks the dslVersion attribute and, when a schema resolves for the root
 * namespace, reads through a validating reader. Read then takes the attributes, and ReadElements
 * walks the "comments" and "actors" sections, creating Comment and Actor elements or explicit link
 * elements through serializers looked up in the context's directory. Writing mirrors this order
 * through WriteRootElement, Write and WriteChildElements. Problems are reported to
 * serializationContext.Result, and the read and write loops stop once it reports failure, while
 * derived-class tag tables are built lazily and cached per serializer instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using System.Xml.Schema;
using SerializationMessages = dorbevo.Modelling.ActivityDiagram.ActivitySerializationBehaviorSerializationMessages;
using Microsoft.VisualStudio.Modeling.Diagrams;
#region ActivitySerializationBehavior FlowGraphSerializer
namespace dorbevo.Modelling.ActivityDiagram
{
	public class FlowGraphSerializer : NamedElementSerializer
	{
		/// <summary>
		/// Maps the XML tag of each non-abstract descendant of FlowGraph to its DomainClassInfo;
		/// stays null until TryCreateInstance first meets a tag other than "flowGraph", then is
		/// built once and reused.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps moniker tags of FlowGraph descendants to their DomainClassInfo; unlike
		/// derivedClasses it also holds abstract descendants, and it is built lazily by
		/// TryCreateMonikerInstance.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// Reads the root element, validating it against a schema when one can be resolved.
		/// </summary>
		public override void ReadRootElement(SerializationContext serializationContext, ModelElement element, XmlReader reader, ISchemaResolver schemaResolver)
		{
			if(serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if(reader == null)
			{
				throw new ArgumentNullException("reader");
			}

			// Version problems are only reported through the context; reading goes on unless that
			// report marked the result as failed.
			FlowGraphSerializer.CheckVersion(serializationContext, reader);

			if(!serializationContext.Result.Failed)
			{
				// With no resolver, an empty root namespace or no resolved schema, control falls
				// through to the plain unvalidated Read at the end.
				if(schemaResolver != null)
				{
					string targetNamespace = reader.NamespaceURI;
					if(!string.IsNullOrEmpty(targetNamespace))
					{
						IList<string> schemas = schemaResolver.ResolveSchema(targetNamespace);
						if(schemas != null && schemas.Count > 0)
						{
							// When several schemas resolve, a warning is reported and only the
							// first one is used.
							if(schemas.Count > 1)
							{
								ActivitySerializationBehaviorSerializationMessages.AmbiguousSchema(serializationContext, reader, targetNamespace, schemas[0]);
							}
							// Sharing the reader's NameTable keeps schema names and document names
							// in one name table.
							XmlSchemaSet schemaSet = new XmlSchemaSet(reader.NameTable);
							schemaSet.Add(targetNamespace, schemas[0]);
							XmlReaderSettings readerSettings = new XmlReaderSettings();
							readerSettings.ConformanceLevel = ConformanceLevel.Auto;
							readerSettings.ValidationType = ValidationType.Schema;
							readerSettings.Schemas = schemaSet;
							// The callback must exist before the settings are complete, but the
							// validating reader only exists after Create, so the Reader property
							// is filled in afterwards.
							ActivitySerializationBehaviorSchemaValidationCallback validationCallback = new ActivitySerializationBehaviorSchemaValidationCallback(serializationContext);
							readerSettings.ValidationEventHandler += new ValidationEventHandler(validationCallback.Handler);
							using(XmlReader validatingReader = XmlReader.Create(reader, readerSettings))
							{
								validationCallback.Reader = validatingReader;
								this.Read(serializationContext, element, validatingReader);
							}
							// Returning here keeps the document from being read a second time by
							// the unvalidated Read below.
							return;
						}
						// Having no schema for a namespace is reported, then the document is still
						// read without validation.
						ActivitySerializationBehaviorSerializationMessages.NoSchema(serializationContext, reader, targetNamespace);
					}
				}
				this.Read(serializationContext, element, reader);
			}
		}

		private static void CheckVersion(SerializationContext serializationContext, XmlReader reader)
		{
			// Version equality compares all four parts, so "1.0" parses to build and revision -1
			// and is reported as a mismatch against 1.0.0.0.
			Version expectedVersion = new Version("1.0.0.0");
			string dslVersionStr = reader.GetAttribute("dslVersion");
			// A missing dslVersion attribute is accepted silently.
			if(dslVersionStr != null)
			{
				try
				{
					Version actualVersion = new Version(dslVersionStr);
					if(actualVersion != expectedVersion)
					{
						ActivitySerializationBehaviorSerializationMessages.VersionMismatch(serializationContext, reader, expectedVersion, actualVersion);
					}
				}
				catch(ArgumentException)
				{
					ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(Version), dslVersionStr);
				}
				catch(FormatException)
				{
					ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(Version), dslVersionStr);
				}
				catch(OverflowException)
				{
					ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(Version), dslVersionStr);
				}
			}
		}

		/// <summary>
		/// Writes the root element with the schema namespace and version.
		/// </summary>
		public override void WriteRootElement(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			if(serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if(element == null)
			{
				throw new ArgumentNullException("element");
			}
			if(writer == null)
			{
				throw new ArgumentNullException("writer");
			}

			// The version is written with four parts, so a file written here passes CheckVersion
			// on the next read.
			RootElementSettings rootElementSettings = new RootElementSettings();
			rootElementSettings.SchemaTargetNamespace = "http://www.modeltools.example/dsltools/Activity";
			rootElementSettings.Version = new Version("1.0.0.0");
			this.Write(serializationContext, element, writer, rootElementSettings);
		}

		/// <summary>
		/// FlowGraphSerializer constructor.
		/// </summary>
		public FlowGraphSerializer()
		{
		}

		/// <summary>
		/// The xml element name to use to represent this DomainClass.
		/// </summary>
		public override string XmlTagName
		{
			// Used as the start tag by Write and compared against the current tag in
			// TryCreateInstance.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return "flowGraph"; }
		}

		/// <summary>
		/// The xml element name to use to represent a moniker for a FlowGraph instance.
		/// </summary>
		public override string MonikerTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return "flowGraphMoniker"; }
		}


		/// <summary>
		/// The xml attribute name to use to represent an id property of a moniker.
		/// </summary>
		public override string MonikerAttributeName
		{
			// The attribute that carries the moniker id, read in CreateMonikerInstance and written
			// in WriteMoniker.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return "name"; }
		}


		/// <summary>
		/// FlowGraphSerializer Read method.
		/// </summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if(serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if(element == null)
			{
				throw new ArgumentNullException("element");
			}
			if(reader == null)
			{
				throw new ArgumentNullException("reader");
			}

			// Attributes are read first, while the reader still sits on the start tag.
			ReadPropertiesFromAttributes(serializationContext, element, reader);

			// An empty element such as "<flowGraph/>" has no children, so the child loop is
			// skipped.
			if( !serializationContext.Result.Failed && !reader.IsEmptyElement )
			{
				SerializationUtilities.SkipToFirstChild(reader);
				// ReadElements returns at the first child it does not know; that child is reported
				// as unexpected and skipped, and the loop calls ReadElements again so later known
				// sections are still read.
				while(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					this.ReadElements( serializationContext, element, reader );
					if( !serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element )
					{
						SerializationMessages.UnexpectedXmlElement( serializationContext, reader );
						SerializationUtilities.Skip(reader);
					}
				}
			}

			// Called on every path, including after a failure, so the reader is moved on from this
			// element before returning to the caller.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Serializes child elements. Called from Read().
		/// </summary>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// The base class reads its own child elements first, so FlowGraph's sections are
			// expected after them.
			base.ReadElements(serializationContext, element, reader);
			FlowGraph flowGraphInstance = element as FlowGraph;

			if(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element )
			{
				{
					FlowGraphSerializer.ReadChildElements(serializationContext, flowGraphInstance, reader );
				}
			}
		}

		/// <summary>
		/// Handles "comments" and "actors" in any order and any number of times; on any other tag
		/// it returns without consuming it, leaving Read to report it.
		/// </summary>
		private static void ReadChildElements(SerializationContext serializationContext, FlowGraph element, XmlReader reader)
		{
			while(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				switch(reader.LocalName)
				{
					case "comments":
						// An empty section such as "<comments/>" holds no entries and is just
						// stepped over.
						if (reader.IsEmptyElement)
						{
							SerializationUtilities.Skip(reader);
						}
						else
						{
							// Steps into the section, reads its entries, then Skip moves past the
							// section's end.
							SerializationUtilities.SkipToFirstChild(reader);
							FlowGraphSerializer.ReadFlowGraphHasCommentsInstances(serializationContext, element, reader );
							SerializationUtilities.Skip(reader);
						}
						break;
					case "actors":
						if (reader.IsEmptyElement)
						{
							SerializationUtilities.Skip(reader);
						}
						else
						{
							SerializationUtilities.SkipToFirstChild(reader);
							FlowGraphSerializer.ReadFlowGraphHasActorsInstances(serializationContext, element, reader );
							SerializationUtilities.Skip(reader);
						}
						break;

					default:
						return;
				}
			}
		}

		/// <summary>
		/// Each entry is tried first as a Comment element, including derived types through the
		/// Comment serializer's tag lookup, then as an explicit FlowGraphHasComments link; anything
		/// else is skipped without a message.
		/// </summary>
		private static void ReadFlowGraphHasCommentsInstances(SerializationContext serializationContext, FlowGraph element, XmlReader reader)
		{
			while(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				DomainClassXmlSerializer elementSerializer = serializationContext.Directory.GetSerializer(Comment.DomainClassId);
				Comment newElement = elementSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as Comment;
				if(newElement != null)
				{
					// Adding to Comments embeds the new element in the graph before its own
					// contents are read.
					element.Comments.Add(newElement);
					// The serializer is looked up again by the element's actual domain class, so a
					// derived Comment is read by its own serializer.
					DomainClassXmlSerializer newElementSerializer = serializationContext.Directory.GetSerializer(newElement.GetDomainClass().Id);
					newElementSerializer.Read(serializationContext, newElement, reader);
				}
				else
				{
					#region Check for short-form ElementLink
					{
						Type shortFormType = typeof(FlowGraphHasComments);
						DomainRelationshipXmlSerializer linkSerializer = serializationContext.Directory.GetSerializer(FlowGraphHasComments.DomainClassId) as DomainRelationshipXmlSerializer;
						FlowGraphHasComments newLinkElement = linkSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as FlowGraphHasComments;
						if(newLinkElement != null)
						{
							// A link tag that parses to exactly FlowGraphHasComments is reported,
							// because that type is written in short form as just the role player;
							// the link is still read.
							if(newLinkElement.GetType() == shortFormType)
							{
								SerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(FlowGraphHasComments));
							}
							// The graph is set as the link's FlowGraph role player before the
							// link's own contents are read.
							DomainRoleInfo.SetRolePlayer(newLinkElement, FlowGraphHasComments.FlowGraphDomainRoleId, element);
							DomainClassXmlSerializer newLinkSerializer = serializationContext.Directory.GetSerializer(newLinkElement.GetDomainClass().Id);
							newLinkSerializer.Read(serializationContext, newLinkElement, reader);
						}
						else
						{
							SerializationUtilities.Skip(reader);
						}
					}
					#endregion
				}
			}
		}

		/// <summary>
		/// Reads the entries of the "actors" section the same way as comments, as Actor elements
		/// first, then as explicit FlowGraphHasActors links, skipping anything else.
		/// </summary>
		private static void ReadFlowGraphHasActorsInstances(SerializationContext serializationContext, FlowGraph element, XmlReader reader)
		{
			while(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				DomainClassXmlSerializer elementSerializer = serializationContext.Directory.GetSerializer(Actor.DomainClassId);
				Actor newElement = elementSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as Actor;
				if(newElement != null)
				{
					// Adding to Actors embeds the new Actor before its contents are read.
					element.Actors.Add(newElement);
					DomainClassXmlSerializer newElementSerializer = serializationContext.Directory.GetSerializer(newElement.GetDomainClass().Id);
					newElementSerializer.Read(serializationContext, newElement, reader);
				}
				else
				{
					#region Check for short-form ElementLink
					{
						Type shortFormType = typeof(FlowGraphHasActors);
						DomainRelationshipXmlSerializer linkSerializer = serializationContext.Directory.GetSerializer(FlowGraphHasActors.DomainClassId) as DomainRelationshipXmlSerializer;
						FlowGraphHasActors newLinkElement = linkSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as FlowGraphHasActors;
						if(newLinkElement != null)
						{
							// The exact FlowGraphHasActors type is expected in short form, so
							// finding it in full form is reported, and the link is still read.
							if(newLinkElement.GetType() == shortFormType)
							{
								SerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(FlowGraphHasActors));
							}
							DomainRoleInfo.SetRolePlayer(newLinkElement, FlowGraphHasActors.FlowGraphDomainRoleId, element);
							DomainClassXmlSerializer newLinkSerializer = serializationContext.Directory.GetSerializer(newLinkElement.GetDomainClass().Id);
							newLinkSerializer.Read(serializationContext, newLinkElement, reader);
						}
						else
						{
							SerializationUtilities.Skip(reader);
						}
					}
					#endregion
				}
			}
		}

		/// <summary>
		/// FlowGraphSerializer TryCreateInstance method.
		/// </summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if(serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if(reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			if(partition == null)
			{
				throw new ArgumentNullException("partition");
			}

			// Stays null when the context has failed, the reader is not on an element, or the tag
			// matches neither this class nor any known descendant.
			ModelElement retVal = null;

			if(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element )
			{
				string xmlTagName = reader.LocalName;
				// The comparison is culture-aware and case-sensitive, so "FlowGraph" does not
				// match "flowGraph".
				if(string.Compare(xmlTagName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					retVal = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The tagname is not correct. Try to find a derived class tag which is correct.
					if(derivedClasses == null)
					{
						// The table is built on first need and then reused for later mismatching
						// tags.
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClass = null;
					if(derivedClasses.TryGetValue(xmlTagName, out derivedClass) && derivedClass != null)
					{
						// Creation is handed to the descendant's own serializer so the descendant
						// type is instantiated; this requires that serializer to be a
						// FlowGraphSerializer.
						FlowGraphSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as FlowGraphSerializer;
						retVal = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return retVal;
		}

		/// <summary>
		/// Creates an instance of FlowGraph.
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Only constructs the element in the partition; its properties and children are filled
			// in later by Read.
			return new FlowGraph(partition);
		}

		/// <summary>
		/// If there are any derived classes, construct a lookup table for them.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Dictionary.Add throws if two descendants return the same tag name.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
	
			DomainClassInfo rootType = domainDataDirectory.GetDomainClass(FlowGraph.DomainClassId);

			ReadOnlyCollection<DomainClassInfo> allDerivedClasses = rootType.AllDescendants;
			if(allDerivedClasses != null)
			{
				foreach(DomainClassInfo derivedClass in allDerivedClasses)
				{
					Type implementationType = derivedClass.ImplementationClass;
					// Abstract descendants cannot be instantiated, so their tags are left out.
					if(!implementationType.IsAbstract)
					{
						DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						// Descendants with no serializer, or with a null or empty tag, are left
						// out.
						if(derivedClassSerializer != null)
						{
							string derivedSerializerXmlTagName = derivedClassSerializer.XmlTagName;
							if(!string.IsNullOrEmpty(derivedSerializerXmlTagName))
							{
								this.derivedClasses.Add(derivedSerializerXmlTagName, derivedClass);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// FlowGraphSerializer TryCreateMonikerInstance method.
		/// </summary>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			if(serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if(reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			if(sourceRolePlayer == null)
			{
				throw new ArgumentNullException("sourceRolePlayer");
			}
			if(partition == null)
			{
				throw new ArgumentNullException("partition");
			}

			Moniker retVal = null;

			if(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element )
			{
				string xmlTagName = reader.LocalName;
				// Matches "flowGraphMoniker"; other tags go through the descendant moniker table,
				// built on first need.
				if(string.Compare(xmlTagName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					retVal = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// The tagname is not correct. Try to find a derived moniker class tag which is correct.
					if(derivedClassMonikers == null)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClass = null;
					if(derivedClassMonikers.TryGetValue(xmlTagName, out derivedClass) && derivedClass != null)
					{
						FlowGraphSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as FlowGraphSerializer;
						retVal = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return retVal;
		}

		/// <summary>
		/// Creates an instance of FlowGraphMoniker.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// A missing or empty "name" attribute is reported and yields no moniker.
			string monikerId = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			if(string.IsNullOrEmpty(monikerId))
			{
				SerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}
			DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			// The relationship serializer turns the id into a moniker for a FlowGraph reference in
			// the partition's store.
			Moniker newMoniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, FlowGraph.DomainClassId, monikerId, partition.Store);
			// Records where the moniker was read, adding line and column when the reader supplies
			// line information.
			newMoniker.Location = serializationContext.Location;
			IXmlLineInfo xmlLineInfo = reader as IXmlLineInfo;
			if(xmlLineInfo != null)
			{
				newMoniker.Line = xmlLineInfo.LineNumber; 
				newMoniker.Column = xmlLineInfo.LinePosition;
			}
			return newMoniker;
		}

		/// <summary>
		/// If there are any derived classes, construct a lookup table for their moniker tags.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Unlike ConstructDerivedClassesLookupTable this does not filter out abstract
			// descendants, and Add throws on a duplicated moniker tag.
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
	
			DomainClassInfo rootType = domainDataDirectory.GetDomainClass(FlowGraph.DomainClassId);

			ReadOnlyCollection<DomainClassInfo> allDerivedClasses = rootType.AllDescendants;
			if(allDerivedClasses != null)
			{
				foreach(DomainClassInfo derivedClass in allDerivedClasses)
				{
					DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if(derivedClassSerializer != null)
					{
						string derivedSerializerMonikerXmlTagName = derivedClassSerializer.MonikerTagName;
						if(!string.IsNullOrEmpty(derivedSerializerMonikerXmlTagName))
						{
							this.derivedClassMonikers.Add(derivedSerializerMonikerXmlTagName, derivedClass);
						}
					}
				}
			}
		}


		/// <summary>
		/// FlowGraphSerializer WriteMoniker method.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			if(serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if(element == null)
			{
				throw new ArgumentNullException("element");
			}
			if(writer == null)
			{
				throw new ArgumentNullException("writer");
			}
			if(sourceRolePlayer == null)
			{
				throw new ArgumentNullException("sourceRolePlayer");
			}
			if(relSerializer == null)
			{
				throw new ArgumentNullException("relSerializer");
			}

			// The relationship serializer produces the reference text, written as the "name"
			// attribute of an empty moniker element.
			string monikerId = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			writer.WriteStartElement(this.MonikerTagName);
			writer.WriteAttributeString(this.MonikerAttributeName, monikerId);
			writer.WriteEndElement();
		}


		/// <summary>
		/// FlowGraphSerializer Write method.
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if(serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if(element == null)
			{
				throw new ArgumentNullException("element");
			}

			if(writer == null)
			{
				throw new ArgumentNullException("writer");
			}

			// The namespace is written only when the settings supply one, as WriteRootElement
			// does; with null settings a plain tag is written.
			if(rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace ) )
			{
				writer.WriteStartElement( this.XmlTagName, rootElementSettings.SchemaTargetNamespace );
			}
			else
			{
				writer.WriteStartElement( this.XmlTagName );
			}

			if(rootElementSettings != null && rootElementSettings.Version != null)
			{
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}

			// Attributes have to be written before any child element is started.
			WritePropertiesAsAttributes(serializationContext, element, writer);


			if(!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}
			// The end tag is written even after a failure, keeping the writer's element nesting
			// balanced.
			writer.WriteEndElement();
		}

		/// <summary>
		/// Serializes child elements. Called from Write().
		/// </summary>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// Base elements are written first, matching the order ReadElements reads them back.
			base.WriteElements(serializationContext, element, writer);
			FlowGraph flowGraphInstance = element as FlowGraph;
			if(!serializationContext.Result.Failed)
			{
				{
					FlowGraphSerializer.WriteChildElements(serializationContext, flowGraphInstance, writer );
				}
			}
		}

		/// <summary>
		/// Writes "comments" then "actors", each only when it has links, so an empty collection
		/// produces no section.
		/// </summary>
		private static void WriteChildElements(SerializationContext serializationContext, FlowGraph element, XmlWriter writer)
		{
			#region comments
			{
				ReadOnlyCollection<FlowGraphHasComments> currentElements = FlowGraphHasComments.GetLinksToComments(element);
				if(!serializationContext.Result.Failed && currentElements.Count > 0)
				{
					writer.WriteStartElement("comments");
					Type shortFormType = typeof(FlowGraphHasComments);
					foreach(FlowGraphHasComments currentElement in currentElements)
					{
						// On failure no further entries are written, but the section's end tag is
						// still written after the loop.
						if(serializationContext.Result.Failed)
						{
							//if we hit an error this element writing then just pop out
							break;
						}
						// Derived link types are written in full by their own serializer; a plain
						// FlowGraphHasComments is written in short form as just its Comment, which
						// the reader reads back through its first branch.
						if(currentElement.GetType() != shortFormType)
						{
							DomainClassXmlSerializer linkSerializer = serializationContext.Directory.GetSerializer(currentElement.GetDomainClass().Id);
							linkSerializer.Write(serializationContext, currentElement, writer);
						}
						else
						{
							ModelElement rolePlayer = currentElement.Comment;
							DomainClassXmlSerializer rolePlayerSerializer = serializationContext.Directory.GetSerializer(rolePlayer.GetDomainClass().Id);
							rolePlayerSerializer.Write(serializationContext, rolePlayer, writer);
						}
					}
					writer.WriteEndElement();
				}
			}
			#endregion
			#region actors
			{
				ReadOnlyCollection<FlowGraphHasActors> currentElements = FlowGraphHasActors.GetLinksToActors(element);
				if(!serializationContext.Result.Failed && currentElements.Count > 0)
				{
					writer.WriteStartElement("actors");
					Type shortFormType = typeof(FlowGraphHasActors);
					foreach(FlowGraphHasActors currentElement in currentElements)
					{
						if(serializationContext.Result.Failed)
						{
							//if we hit an error this element writing then just pop out
							break;
						}
						// Same short-form rule for actors: only a plain FlowGraphHasActors is
						// reduced to its Actor element.
						if(currentElement.GetType() != shortFormType)
						{
							DomainClassXmlSerializer linkSerializer = serializationContext.Directory.GetSerializer(currentElement.GetDomainClass().Id);
							linkSerializer.Write(serializationContext, currentElement, writer);
						}
						else
						{
							ModelElement rolePlayer = currentElement.Actor;
							DomainClassXmlSerializer rolePlayerSerializer = serializationContext.Directory.GetSerializer(rolePlayer.GetDomainClass().Id);
							rolePlayerSerializer.Write(serializationContext, rolePlayer, writer);
						}
					}
					writer.WriteEndElement();
				}
			}
			#endregion
		}

		/// <summary>
		/// FlowGraphSerializer CalculateQualifiedName method.
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if(directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if(element == null)
			{
				throw new ArgumentNullException("element");
			}
			FlowGraph instance = element as FlowGraph;

			// The qualified name is built recursively up the embedding chain; for a graph named
			// "Main", no container gives "/Main", and a container whose name "Pkg" is not fully
			// qualified gives "/Pkg/Main".
			string labelValue = instance.Name; 
			string containingQualifiedName = null;
			ModelElement containingElement = DomainClassInfo.FindEmbeddingElement(instance);
			if(containingElement != null)
			{
				DomainClassXmlSerializer containingSerializer = directory.GetSerializer(containingElement.GetDomainClass().Id);
				containingQualifiedName = containingSerializer.CalculateQualifiedName(directory, containingElement);
			}
			if(string.IsNullOrEmpty(containingQualifiedName))
			{
				return string.Format(CultureInfo.CurrentCulture, "/{0}", labelValue);
			}
			else if(SimpleMonikerResolver.IsFullyQualified(containingQualifiedName))
			{
				// A container name already fully qualified is joined with a single slash and no
				// leading slash is added.
				return string.Format(CultureInfo.CurrentCulture, "{0}/{1}", containingQualifiedName, labelValue);
			}
			else
			{
				return string.Format(CultureInfo.CurrentCulture, "/{0}/{1}", containingQualifiedName, labelValue);
			}
		}

		/// <summary>
		/// FlowGraphSerializer GetMonikerQualifier method.
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if(directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if(element == null)
			{
				throw new ArgumentNullException("element");
			}
			FlowGraph instance = element as FlowGraph;
			// The qualifier is taken from the embedding element; a graph with no embedding element
			// gets an empty string.
			ModelElement containingElement = DomainClassInfo.FindEmbeddingElement(instance);
			if(containingElement != null)
			{
				DomainClassXmlSerializer containingSerializer = directory.GetSerializer(containingElement.GetDomainClass().Id);
				return containingSerializer.GetMonikerQualifier(directory, containingElement);
			}
			return string.Empty;
		}

		#region SchemaValidationCallback
		/// <summary>
		/// Forwards each schema validation event to the serialization context as a
		/// SchemaValidationError message reported at the validating reader.
		/// </summary>
		private sealed class ActivitySerializationBehaviorSchemaValidationCallback
		{
			private SerializationContext serializationContext;
			private XmlReader reader;

			#region Constructor
			internal ActivitySerializationBehaviorSchemaValidationCallback(
					SerializationContext serializationContext
				)
			{
				this.serializationContext = serializationContext;
			}
			#endregion

			/// <summary>
			/// Set-only, assigned after the validating reader exists, so messages are reported
			/// against that reader.
			/// </summary>
			internal XmlReader Reader
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				set {reader = value;}
			}

			internal void Handler(object sender, ValidationEventArgs e)
			{
				if(this.serializationContext != null)
				{
					ActivitySerializationBehaviorSerializationMessages.SchemaValidationError(this.serializationContext, reader, e.Message);
				}
			}
		}
		#endregion

	}
}
#endregion
