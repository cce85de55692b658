namespace dorbevo.Modelling.StateDiagrams
{
	using System;
	using System.Diagnostics;
	using System.Globalization;
	using System.Xml;
	using System.Collections.Generic;
	using System.Xml.Serialization;
	using Microsoft.VisualStudio.Modeling;


	#region StartPointSerializer

	/// <summary>
	/// Serializer for StartPoint.
	/// </summary>
	public class StartPointSerializer : FlowElementSerializer
	{

		#region Member variables and constructors

		#pragma warning disable 219

		/// <summary>
		/// Tag-to-class tables for descendants of StartPoint. Both stay null until the first tag
		/// that is not this serializer's own is met. From then on they are reused for the life of
		/// this serializer instance.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, DomainClassInfo> derivedClasses = null;
		private System.Collections.Generic.Dictionary<string, DomainClassInfo> derivedClassMonikers = null;

		#pragma warning restore 219

		/// <summary>
		/// StartPointSerializer Constructor.
		/// </summary>
		public StartPointSerializer() : base()
		{
		}

		#endregion

		#region ISerializer implementation.

		#region XmlTagName and MonikerName properties.

		/// <summary>
		/// XML tag name.
		/// </summary>
		public override string XmlTagName
		{
			// These tag strings appear in saved files. Changing one stops existing files from
			// being read by this serializer.
			[DebuggerStepThrough]
			get { return @"startPoint"; }
		}

		/// <summary>
		/// Moniker tag name.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return @"startPointMoniker"; }
		}

		/// <summary>
		/// Moniker attribute name.
		/// </summary>
		public override string MonikerAttributeName
		{
			// Used both to write the reference in WriteMoniker and to read it back in
			// CreateMonikerInstance.
			[DebuggerStepThrough]
			get { return @"name"; }
		}

		#endregion

		#region Read Logic

		/// <summary>
		/// Read this element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element (will be null if not already instantiated).</param>
		/// <param name="reader">Xml reader.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if(serializationContext == null)
			{
				throw new ArgumentNullException(@"serializationContext");
			}
			if(element == null)
			{
				throw new ArgumentNullException(@"element");
			}
			if(reader == null)
			{
				throw new ArgumentNullException(@"reader");
			}

			// Read any properties from the attributes - the reader should be on the attribute level.
			ReadPropertiesFromAttributes(serializationContext, element, reader);

			// An empty tag such as <startPoint name="x"/> has no children and no end tag. Only its
			// attributes are read, and the trailing Skip moves past the element itself.
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);
				// The loop ends at the first non-element node, normally the closing tag, or as
				// soon as any step marks the result as failed.
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					// Read any nested elements. 
					ReadElements(serializationContext, element, reader);
					
					// If we're not at EOF, and we still haven't processed the current
					// XmlElement, there's something invalid in the file, so give a warning and then skip it.
					if(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						// ReadElements leaves the reader on any child it did not consume, so
						// reaching here means the child has no known meaning for a StartPoint. It
						// is reported as unexpected content and reading goes on.
						StateDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						// Skipping is what moves the reader forward. Without it, ReadElements
						// would meet the same unknown child again and this loop would never end.
						SerializationUtilities.Skip(reader);
					}
				}
			}

			// Move off of the EndElement, if we're not already at EOF
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Try to create a new element, based on the current reader element.  If we do not know how to create an element from the current xml content, we return null. 
		/// This method is expected to leave the reader in the same state it was passed in, i.e. have a current position that is at the same element it was passed. 
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Xml reader.</param>
		/// <param name="partition">Partition in which to create new element.</param>
		/// <returns>New model element, or null.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if(serializationContext == null)
			{
				throw new ArgumentNullException(@"serializationContext");
			}
			if(reader == null)
			{
				throw new ArgumentNullException(@"reader");
			}
			if(partition == null)
			{
				throw new ArgumentNullException(@"partition");
			}

			// Stays null when the reader is not on an element, the context has failed, or the tag
			// is unknown.
			ModelElement newElement = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Get the element name.
				string elementName = reader.LocalName;

				// Check if this element represents a StartPoint.
				if(string.Compare(elementName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					// Create the StartPoint.
					newElement = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Construct our lookup table for derived classes if we haven't done so already.
					if(this.derivedClasses == null)
					{
						// Built once per serializer, on demand, from the partition's domain data
						// directory. Later lookups reuse this table.
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					// Get the derived class, if any, that corresponds to this element name.
					DomainClassInfo derivedClassInfo = null;
					// A tag that matches no concrete descendant leaves newElement null, so the
					// caller can offer the element to another serializer.
					if(this.derivedClasses.TryGetValue(elementName, out derivedClassInfo) && derivedClassInfo != null)
					{
						// Get the serializer for the derived class.
						StartPointSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as StartPointSerializer;

						// Create an instance of the derived class.
						newElement = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			// Null tells the caller this serializer does not recognize the element. The reader
			// position is left unchanged.
			return newElement;
		}

		/// <summary>
		/// Create an element with the given id.  This is a hook allowing serializers to create our by-value element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader.</param>
		/// <param name="partition">Partition.</param>
		/// <returns>New element.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// The reader is not moved here, which keeps the promise that TryCreateInstance leaves
			// the reader on the element it was given.
			return new StartPoint(partition);
		}

		/// <summary>
		/// Construct a lookup table of derived classes and their corresponding XML tags, as needed when we receive a deserialize call.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Domain data directory.</param>		
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Uses the same culture-sensitive comparison as the check against this serializer's
			// own tag, so a tag matches the same way in both places.
			this.derivedClasses = new System.Collections.Generic.Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture); 

			DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(StartPoint.DomainClassId);
			// AllDescendants covers every level of inheritance, not only direct subclasses, so a
			// deeper subtype is found by its tag as well.
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedClassesInfo = classInfo.AllDescendants;
			
			if(derivedClassesInfo != null)
			{
				foreach(DomainClassInfo derivedClassInfo in derivedClassesInfo)
				{
					// Abstract descendants are skipped because no instance of them can be created
					// from XML.
					Type derivedClassType = derivedClassInfo.ImplementationClass;
					
					// We only care about concrete classes (i.e. ones that can have instances).
					if(!derivedClassType.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
						
						if(serializer != null)
						{
							string xmlTagName = serializer.XmlTagName;
							
							// Check that it should have an xml tag. Though we should special-case an empty name correctly, for now we'll just skip it.
							if(!string.IsNullOrEmpty(xmlTagName))
							{
								// Add throws ArgumentException if two concrete descendants use the
								// same tag, so tags must be unique across the StartPoint
								// hierarchy.
								this.derivedClasses.Add(xmlTagName, derivedClassInfo);
							}
						}
					}
				}
			}
		}

		#endregion

		#region Moniker Read Logic

		/// <summary>
		/// Try to create a Moniker, based on the current reader element.  If we do not know how to create a moniker from the current xml content, we return null. 
		/// This method is expected to leave the reader in the same state it was passed in, i.e. have a current position that is at the same element it was passed. 
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader.</param>
		/// <param name="sourceRolePlayer">Role player of relationship containing element.</param>
		/// <param name="relDomainClassId">Relationship id.</param>
		/// <param name="partition">Partition in which to create new element.</param>
		/// <returns>New Moniker, or null.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			if(serializationContext == null)
			{
				throw new ArgumentNullException(@"serializationContext");
			}
			if(reader == null)
			{
				throw new ArgumentNullException(@"reader");
			}
			if(sourceRolePlayer == null)
			{
				throw new ArgumentNullException(@"sourceRolePlayer");
			}
			if(partition == null)
			{
				throw new ArgumentNullException(@"partition");
			}

			// Stays null when no tag matches or reading cannot proceed.
			Moniker newMoniker = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Get the element name.
				string elementName = reader.LocalName;

				// Check if this element represents a Moniker for a StartPoint.
				if(string.Compare(elementName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					// Create the Moniker.
					newMoniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Construct our lookup table for derived classes if we haven't done so already.
					if(derivedClassMonikers == null)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					// Get the derived class, if any, that corresponds to this element name.
					DomainClassInfo derivedClassInfo = null;
					// The derived serializer's own CreateMonikerInstance then handles the tag it
					// is registered under.
					if(this.derivedClassMonikers.TryGetValue(elementName, out derivedClassInfo) && derivedClassInfo != null)
					{
						// Get the Moniker serializer for the derived class.
						StartPointSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as StartPointSerializer;

						// Create an instance of the derived class Moniker.
						newMoniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}

			return newMoniker;
		}

		/// <summary>
		/// Create a moniker for this element.  This is a hook allowing serializers to create our moniker.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader.</param>
		/// <param name="sourceRolePlayer">Role player of relationship containing element.</param>
		/// <param name="relDomainClassId">relationship id.</param>
		/// <param name="partition">Partition.</param>
		/// <returns>Moniker.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Read in the moniker.
			string monikerName = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
		
			// Moniker must have a name.
			if (string.IsNullOrEmpty(monikerName))
			{
				// A missing or empty name attribute is reported and yields no moniker.
				// GetAttribute does not move the reader, so its position is unchanged either way.
				StateDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}

			// MonikerizeReference will take the moniker string and attempt to resolve it via the archive-specific
			// moniker resolvers (which are set in the call to ReadObject).  At best, we'll construct a real
			// ElementMoniker, which we can then deal with at cross-file resolution time.
			DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			// The name passed on is the unescaped attribute value, and the referenced class is
			// always StartPoint's domain class id here.
			Moniker createdMoniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, StartPoint.DomainClassId, monikerName, partition.Store);
			// Location, Line and Column let later error reporting point to the file and position
			// where the reference was written.
			createdMoniker.Location = serializationContext.Location;
		
			// Send the location information along to be used if error checking sees that the created moniker has some problem.
			IXmlLineInfo monikerLineInfo = reader as IXmlLineInfo;
			// Readers that do not expose line information leave Line and Column at their defaults.
			if(monikerLineInfo != null)
			{
				createdMoniker.Line = monikerLineInfo.LineNumber;
				createdMoniker.Column = monikerLineInfo.LinePosition;
			}
	
			return createdMoniker;
		}

		/// <summary>
		/// Construct the hashtable for converting element names to the DomainClassInfo of the model element type. This should be done the first time we need to use it.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Domain data directory.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Unlike the element table, abstract descendants are not filtered out here, so every
			// descendant whose serializer has a moniker tag is listed.
			this.derivedClassMonikers = new System.Collections.Generic.Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture); 

			// Retrieve the DomainClassInfo for all domain classes derived from StartPoint.
			DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(StartPoint.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedClassesInfo = classInfo.AllDescendants;
			
			if(derivedClassesInfo != null)
			{
				foreach(DomainClassInfo derivedClassInfo in derivedClassesInfo)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					
					if(serializer != null)
					{
						string monikerTagName = serializer.MonikerTagName;
						
						// Check that it should have an xml tag. Though we should special-case an empty name correctly, for now we'll just skip it.
						if(!string.IsNullOrEmpty(monikerTagName))
						{
							// As with the element table, a moniker tag shared by two descendants
							// makes Add throw.
							this.derivedClassMonikers.Add(monikerTagName, derivedClassInfo);
						}
					}
				}
			}
		}

		#endregion

		#region Moniker Write Logic

		/// <summary>
		/// Write this element as a moniker.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element.</param> 
		/// <param name="writer">Xml writer.</param>
		/// <param name="sourceRolePlayer">Role player of relationship containing element.</param>
		/// <param name="relSerializer">Relationship serializer.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			if(serializationContext == null)
			{
				throw new ArgumentNullException(@"serializationContext");
			}
			if(element == null)
			{
				throw new ArgumentNullException(@"element");
			}
			if(writer == null)
			{
				throw new ArgumentNullException(@"writer");
			}
			if(sourceRolePlayer == null)
			{
				throw new ArgumentNullException(@"sourceRolePlayer");
			}
			if(relSerializer == null)
			{
				throw new ArgumentNullException(@"relSerializer");
			}
			
			// The source border role player knows how to serialize backwards references to it.
			string monikerName = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			
			// Write the moniker.
			writer.WriteStartElement(this.MonikerTagName);
			// The attribute name here must match the one CreateMonikerInstance reads back, or
			// saved references cannot be found again.
			writer.WriteAttributeString(this.MonikerAttributeName, monikerName);
			writer.WriteEndElement();
		}

		#endregion

		#region Write Logic

		/// <summary>
		/// Write this serializer's element to the provided xml writer.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="writer">Xml writer.</param>
		/// <param name="element">Element.</param> 
		/// <param name="rootElementSettings">Settings for root element.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if(serializationContext == null)
			{
				throw new ArgumentNullException(@"serializationContext");
			}
			if(element == null)
			{
				throw new ArgumentNullException(@"element");
			}
			if(writer == null)
			{
				throw new ArgumentNullException(@"writer");
			}

			// The schema target namespace may be null if we have no plans to write out a schema.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				// The element is put in the schema's namespace only when one is given. Otherwise
				// it carries no namespace.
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

			// Write out any properties as attributes.
			WritePropertiesAsAttributes(serializationContext, element, writer);

			// When writing attributes has failed, nested elements are left out. The end tag below
			// is still written so the open element is closed.
			if (!serializationContext.Result.Failed)
			{
				// Write any nested xml elements.  These will occur in outgoing role order for the
				// ModelElement's domain class.
				WriteElements(serializationContext, element, writer);
			}

			writer.WriteEndElement();
		}

		#endregion

		#region Miscellaneous methods.

		/// <summary>
		/// Calculate the qualified name of an element, based on the its moniker value.  This is used to calculate types for elements in border positions, 
		/// e.g., in the case that they have subtypes.  For example, in a statechart with subtypes for state, substate would have a moniker of "/state/substate".
		/// Thus to find the type of the instance, we pass the containing state's qualified name and the instance's name to this method, and get back the full
		/// path, from which we can strip off the last part to get the type.
		/// </summary>
		/// <param name="directory">Serialization context.</param>
		/// <param name="element">Element.</param>		
		/// <returns>Qualified name.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if(directory == null)
			{
				throw new System.ArgumentNullException(@"directory");
			}
			if(element == null)
			{
				throw new System.ArgumentNullException(@"element");
			}

			// The element is expected to be a StartPoint, and its Name becomes the last path
			// segment.
			StartPoint startPoint = element as StartPoint;

			string instanceName = startPoint.Name;

			// With Name "Init": no graph, or a graph with an empty name, gives "/Init". A fully
			// qualified graph name Q gives "Q/Init". Any other non-empty name N gives "/N/Init".
			string containingName = null;
			ModelElement stateGraph = startPoint.StateGraph;
			if (stateGraph != null)
			{
			#region Active Serializer Code
				// Each containing graph's own serializer computes its name, so the path is built
				// by walking up the containment chain one level per call.
				DomainClassXmlSerializer stateGraphSerializer = directory.GetSerializer(stateGraph.GetDomainClass().Id);
				containingName = stateGraphSerializer.CalculateQualifiedName(directory, stateGraph);
			#endregion
			}

			// Because of the way the border machinery works, the root will not be null here.
			if (string.IsNullOrEmpty(containingName))
			{
				return string.Format(CultureInfo.CurrentCulture, @"/{0}", instanceName);
			}
			else
			{
				// Because the border machinery always generates fully qualified names, containingName should always be fully qualified, unless we're just writing
				// a new file save, in which case there won't be a border object (thus we'll never call CalculateQualifiedName) and the first if is sufficient.
				// We add this to be paranoid in case the border machinery changes.
				if (SimpleMonikerResolver.IsFullyQualified(containingName))
				{
					return string.Format(CultureInfo.CurrentCulture, @"{0}/{1}", containingName, instanceName);
				}
				else
				{
					// If it's not fully qualified, it's a top-level element, and needs a preceding slash.
					return string.Format(CultureInfo.CurrentCulture, @"/{0}/{1}", containingName, instanceName);
				}
			}
		}

		/// <summary>
		/// Gets the element's qualifier.
		/// </summary>
		/// <param name="directory">Serialization context.</param>
		/// <param name="element">Element.</param>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if(directory == null)
			{
				throw new System.ArgumentNullException(@"directory");
			}
			if(element == null)
			{
				throw new System.ArgumentNullException(@"element");
			}
			StartPoint startPoint = element as StartPoint;

			// The qualifier is taken from the containing graph, recursively. Only an element with
			// no graph ends the chain, with an empty string.
			ModelElement stateGraph = startPoint.StateGraph;
			if (stateGraph != null)
			{
				#region Active Serializer Code
				DomainClassXmlSerializer stateGraphSerializer = directory.GetSerializer(stateGraph.GetDomainClass().Id);
				return stateGraphSerializer.GetMonikerQualifier(directory, stateGraph);
				#endregion
			}

			// Otherwise, the element is top-level and qualified by just the root portion of its moniker, which is empty.
			return string.Empty;
		}

		#endregion
		
		#endregion
	}
	#endregion
}
