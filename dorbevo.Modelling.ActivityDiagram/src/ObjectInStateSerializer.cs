using System;
using System.Globalization;
using Microsoft.VisualStudio.Modeling;
using System.Collections.Generic;
using System.Xml;


namespace dorbevo.Modelling.ActivityDiagram
{
	/// <summary>
	/// Serializer for the ObjectInState domain class.
	/// </summary>
	public partial class ObjectInStateSerializer :  ObjectFlowElementSerializer
	{
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		/// <summary>
		/// Constructs the ObjectInStateSerializer
		/// </summary>
		public ObjectInStateSerializer()
		{
		}

		/// <summary>
		/// The XML tag name for this serializer.
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return @"objectInState"; }
		}

		/// <summary>
		/// The XML moniker tag name for this serializer.
		/// </summary>
		public override string MonikerTagName
		{
			[ System.Diagnostics.DebuggerStepThrough]
			get { return @"objectInStateMoniker"; }
		}

		/// <summary>
		/// The XML moniker attribute name for this serializer.
		/// </summary>
		public override string MonikerAttributeName 
		{
			[ System.Diagnostics.DebuggerStepThrough]
			get { return @"name"; }
		}

		/// <summary>
		/// Overridden Read to pass DomainClass property values to the created ModelElement.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">ModelElement being read. </param>
		/// <param name="reader">Input to read from.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if(serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			if(element == null) { throw new ArgumentNullException("element"); }
			if(reader == null) { throw new ArgumentNullException("reader"); }
		
	

			// Attributes are read before any child elements. If reading them fails, the children
			// are not read, but the closing skip below still runs so the reader moves past this
			// element.
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			if(!serializationContext.Result.Failed)
			{

				if( false == reader.IsEmptyElement )
				{
					SerializationUtilities.SkipToFirstChild(reader);
					// Each pass lets ReadElements consume the children it knows. Anything still
					// sitting on an element afterwards is reported and skipped, so one unknown
					// child cannot stall the loop.
					while( !serializationContext.Result.Failed 
						&& false == reader.EOF && reader.NodeType == XmlNodeType.Element )
					{
						this.ReadElements(serializationContext, element, reader);
						// If we still have not reached the end of the 
						// element children here, then we failed to read the current element.
						// So raise unrecognized element event.
						if (!serializationContext.Result.Failed
							&& !reader.EOF && reader.NodeType == XmlNodeType.Element )
						{
							ActivitySerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
			}

			// Consume the end element tag before leaving.;
			SerializationUtilities.Skip(reader);
		}

	    /// <summary>
		/// Reads the ObjectInState element properties from the attributes in the element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
	    /// <param name="element">The ObjectInState element being read.</param>
	    /// <param name="reader">The input stream.</param>
	    protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
	    {
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// The cast is unchecked, so an element that is not an ObjectInState makes the State
			// assignment throw.
			ObjectInState objectInState = element as ObjectInState;

		
			if(!serializationContext.Result.Failed)
			{
				String attribState = reader.GetAttribute("state");
				if (attribState != null)
				{
					String tmpState;
					// A value that cannot be converted is reported as ignored and the property
					// keeps its current value. A missing attribute leaves the value untouched and
					// raises no message.
					if (SerializationUtilities.TryGetValue<String>(SerializationUtilities.UnescapeXmlString( attribState ), out tmpState))
					{
						objectInState.State = tmpState;
					}
					else 
					{
						ActivitySerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "state", typeof(String), attribState);
					}
				}
			}
		}

		/// <summary>Gets the ObjectInState created from the xml stream.</summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Input to read from.</param>
	    /// <param name="partition">Partition where the model element is being created.</param>
		/// <returns>Newly created ModelElement.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if(serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			if(reader == null) { throw new ArgumentNullException("reader"); }
			if(partition == null) { throw new ArgumentNullException("partition"); }
		

			ModelElement element = null;
			if(!serializationContext.Result.Failed)
			{
				if(!reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
						

					string elementName = reader.LocalName;
					// If the element name matches our XmlTagName, then create an instance of
					// this element and return it.
					if (String.Compare(elementName, XmlTagName, StringComparison.CurrentCulture) == 0)
					{
						element = this.CreateInstance(serializationContext, reader, partition);
					}
					else
					{
						// The element name does not match our XmlTagName. Before concluding 
						// that this is an unrecognized element, check to see if this
						// element could possibly be one of our derived elements.
						// 
						// If the derivedClasses map has not been filled in yet, then
						// we have not searched our hierarchy yet for possible derived
						// elements. This is where the check is done. First we search the
						// domain class to get all of the implemented DomainClassInfo's.
						// Then for each implemented class, we ask the serializer to give
						// us the XmlTagName for that implemented class. If the XmlTagName
						// is not null nor empty, this means that this implemented class
						// can be deserialized by its own serializer and therefore should
						// be stored in a map keyed off of its XmlTagName.
						if (null == this.derivedClasses)
						{
							ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory); 
						}

						DomainClassInfo domainClassInfo = null;
						// Check to see if our map has an implemented element
						// with a matching XmlTagName. If it does, then get the
						// serializer for that element and ask it to deserialize the element.
						if (this.derivedClasses.TryGetValue(elementName, out domainClassInfo) && null != domainClassInfo)
						{
							// We found a derived ObjectInState element whose serializer is valid for its Xml.
							ObjectInStateSerializer serializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id) as ObjectInStateSerializer;
							element = serializer.CreateInstance(serializationContext, reader, partition);
						}
					}

				}
			}
			// Null is returned when the result has already failed, when the reader is not on an
			// element, or when no class in the hierarchy claims the tag.
			return element;
		}

		/// <summary>
		/// Creates an instance of this element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Input to read from.</param>
		/// <param name="partition">The partition to use when creating ModelElements.</param>
		/// <returns>A ModelElement.</returns>
		protected override ModelElement 
			CreateInstance(
				SerializationContext serializationContext,
				XmlReader reader, 
				Partition partition)
		{
			return new ObjectInState(partition);
		}


		/// <summary>
		/// Method for constructing a lookup table of derived classes that
		/// the ObjectInState serializer can deserialize and which 
		/// don't have a serializer of their own.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Add throws if two concrete descendants report the same tag name, so tag names must
			// be unique across the hierarchy.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			var domainClassInfoRoot = domainDataDirectory.GetDomainClass(ObjectInState.DomainClassId);
			var descendants = domainClassInfoRoot.AllDescendants;
			if (null != descendants)
			{
				foreach (DomainClassInfo domainClassInfo in descendants)
				{
					var implType = domainClassInfo.ImplementationClass;
					// Abstract classes cannot be instantiated, so they are never offered as
					// targets for a tag.
					if (implType.IsAbstract == false) // Only want concrete classes
					{
						var serializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id);
						if (null != serializer)
						{
							var xmlTagName = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(xmlTagName))
							{
								derivedClasses.Add(xmlTagName, domainClassInfo);
							}
						}
					}
				}
			}
			
		}
		
		/// <summary>
		/// Overrides the virtual method in DomainClassXmlSerializer. See 
		/// <see cref="DomainClassXmlSerializer.TryCreateMonikerInstance "/>.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">Input.</param>
		/// <param name="sourceRolePlayer">The source role player for the relationship referencing this element.</param>
		/// <param name="relDomainClassId">The ID of the relationship referencing this element.</param>
		/// <param name="partition">The partition where this instance is being created.</param>
		/// <returns>A Moniker referring to this element.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			if(serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			if (reader == null) { throw new ArgumentNullException("reader"); }
			if (sourceRolePlayer == null) { throw new ArgumentNullException("sourceRolePlayer"); }
			if (partition == null) { throw new ArgumentNullException("partition"); }

			Moniker moniker = null;
			if(!serializationContext.Result.Failed)
			{
				if(!reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					string elementName = reader.LocalName;
					// If the element name matches our MonikerTagName, then create an instance of
					// this Moniker and return it.
					if (String.Compare(elementName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
					{
						moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
					else
					{
						// The element name does not match our MonikerTagName. Before concluding 
						// that this is an unrecognized element, check to see if this
						// element could possibly be one of our derived elements.
						// 
						// If the derivedClassMonikers map has not been filled in yet, then
						// we have not searched our hierarchy yet for possible derived
						// monikers. Mimic what we do in TryCreateInstance and walk our
						// class hierarchy looking for serializers that could derset this moniker
						// element. For each valid serializer, store its Moniker XmlTagName and
						// DomainClassInfo in a lookup table so we don't need to repeate this
						// process for a given class.
						if (null == this.derivedClassMonikers)
						{
							ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory); 
						}

						DomainClassInfo domainClassInfo = null;
						// Check to see if our map has an implemented element
						// with a matching XmlTagName. If it does, then get the
						// serializer for that element and ask it to deserialize the element.
						if (this.derivedClassMonikers.TryGetValue(elementName, out domainClassInfo) && null != domainClassInfo)
						{
							// The same cast assumption applies here: a serializer that is not an
							// ObjectInStateSerializer gives null, and the following call then
							// fails.
							ObjectInStateSerializer serializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id) as ObjectInStateSerializer;
							moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
						}
					}
				}
			}
			return moniker;
		}

		/// <summary>
		/// Creates the actual instance from a Moniker Element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Input to read from.</param>
		/// <param name="sourceRolePlayer">The source role player for the relationship referencing this element.</param>
		/// <param name="relDomainClassId">The ID of the relationship referencing this element.</param>
		/// <param name="partition">The partition where this instance is being created.</param>
		/// <returns>A Moniker referring to this element.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader,  ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// A missing attribute and an empty one are both reported as a missing moniker. Null is
			// returned, and no moniker is created.
			string name = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
			if (string.IsNullOrEmpty(name))
			{
				ActivitySerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			else
			{
				// Top level contexts cannot be referenced by other consumers.
				DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
				// Note: We are sending in the DomainClass Id of ObjectInState
				// in order for this particular element to be resolved but also
				// in order for its children to be properly populated based on
				// the ObjectInState element's hierarchy and not when using derived elements.
				Moniker moniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, ObjectInState.DomainClassId, name, partition.Store);
				// The location, line and column are kept on the moniker so that a failure to
				// resolve it later can be reported against the right place in the file.
				moniker.Location = serializationContext.Location;
				IXmlLineInfo lineInfo = reader as IXmlLineInfo;
				if (lineInfo != null)
				{
					moniker.Line = lineInfo.LineNumber;
					moniker.Column = lineInfo.LinePosition;
				}
				return moniker;
			}
		}

		/// <summary>
		/// Constructs a lookup table of derived monikers that
		/// the ObjectInState moniker serializer can deserialize and which 
		/// don't have a serializer of their own.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			var domainClassInfoRoot = domainDataDirectory.GetDomainClass(ObjectInState.DomainClassId);
			var descendants = domainClassInfoRoot.AllDescendants;
			if (null != descendants)
			{
				// Unlike the element table, abstract descendants are not filtered out here. Only a
				// serializer and a non-empty moniker tag are needed, because monikers are resolved
				// by name and never instantiated.
				foreach (DomainClassInfo domainClassInfo in descendants)
				{
					var serializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id);
					if (null != serializer)
					{
						var tagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tagName))
						{
							// Duplicate moniker tag names among descendants make Add throw.
							derivedClassMonikers.Add(tagName, domainClassInfo);
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes a moniker element for the specified element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">ModelElement for which to create the moniker.</param>
		/// <param name="writer">Output to write to.</param>
		/// <param name="sourceRolePlayer">The source role player of the relationship in which the element being written participates.</param>
		/// <param name="relSerializer">The relationship serializer that saves the child element.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			if(serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			if(element == null) { throw new ArgumentNullException("element"); }
			if(writer == null) { throw new ArgumentNullException("writer"); }
			if(sourceRolePlayer == null) { throw new ArgumentNullException("sourceRolePlayer"); }
			if (relSerializer == null) { throw new ArgumentNullException("relSerializer"); }


			// The relationship serializer decides the reference text, so the attribute carries
			// whatever form it returns.
			string monikerName = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);

			// Top level contexts cannot be referenced by other consumers.
			writer.WriteStartElement(MonikerTagName);
			writer.WriteAttributeString(MonikerAttributeName, monikerName);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Gets the ObjectInState written out.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">ModelElement to be written out.</param>
		/// <param name="writer">Output.</param>
		/// <param name="rootElementSettings">Command for writing out the root element.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if(serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			if(element == null) { throw new ArgumentNullException("element"); }
			if(writer == null) { throw new ArgumentNullException("writer"); }

			// A target namespace is written only when settings are given and the namespace is
			// non-empty. Otherwise the element is written unqualified.
			if(rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}
			if(rootElementSettings != null && rootElementSettings.Version != null)
			{
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4)); // ensure 4 components are used
			}
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			// Child elements are skipped once writing the attributes has failed, but the end tag
			// is still written so the XML stays well formed.
			if (false == serializationContext.Result.Failed )
			{
				WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes this element's properties as attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">ModelElement being written out.</param>
		/// <param name="writer">Output.</param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			ObjectInState objectInState = element as ObjectInState;
			String tempState;

			if(!serializationContext.Result.Failed )
			{
				tempState = objectInState.State;
			
				// A null state writes nothing. An empty state is written only when optional
				// default values are requested, which keeps the files small.
				if(!serializationContext.Result.Failed && tempState != null )
				{
					if(serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(tempState, String.Empty) != 0)
						{ writer.WriteAttributeString("state", tempState);}
				}
			}
		}

		/// <summary>
		/// Calculates the fully qualified name based on the 
		/// settings from the possible qualified names in the settings.
		/// </summary>
		/// <param name="directory">The directory from which to get the settings</param>
		/// <param name="element">The model element for which to retrieve the settings</param>
		/// <returns>The fully qualified name based on the given name and the path settings.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null) { throw new ArgumentNullException("directory"); }
			if (element == null) { throw new ArgumentNullException("element"); }
			ObjectInState objectInState = element as ObjectInState;
			 string name = objectInState.Name;
			string parentName = null;

			// The qualified name depends on the owning actor's own serializer, so renaming or
			// moving that actor changes every moniker written for objects in it.
			Actor actor = objectInState.Actor;
			if (actor != null)
			{
				DomainClassXmlSerializer parentSerializer = directory.GetSerializer(actor.GetDomainClass().Id);
				parentName = parentSerializer.CalculateQualifiedName(directory, actor);
			}
			if (string.IsNullOrEmpty(parentName))
			{
			    // Without an owning actor, or when the actor's name comes back empty, the
			    // name is rooted directly, so an element named "Box" yields "/Box".
			    return string.Format(CultureInfo.CurrentCulture, "/{0}", name);
			}
			else
			{
				if(SimpleMonikerResolver.IsFullyQualified(parentName))
				{
					return string.Format(CultureInfo.CurrentCulture, "{0}/{1}", parentName, name);
				}
				else
				{
					// A parent name without a leading qualifier gets a slash in front, so parent
					// "Flow" and name "Box" give "/Flow/Box". A fully qualified parent is kept as
					// is, giving "Flow/Box" only if "Flow" already counts as qualified.
					return string.Format(CultureInfo.CurrentCulture, "/{0}/{1}", parentName, name);
				}
			}
	    }

		/// <summary>
		/// Gets the qualifier for the monikers generated by the <see cref="CalculateQualifiedName"/>
		/// method.
		/// </summary>
		/// <param name="directory">The directory from which to get the settings</param>
		/// <param name="element">The model element for which to retrieve the settings</param>
		/// <returns>The fully qualified name based on the given name and the path settings.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null) { throw new ArgumentNullException("directory"); }
			if (element == null) { throw new ArgumentNullException("element"); }

			ObjectInState objectInState = element as ObjectInState;
			// Without an owning actor the qualifier is empty. Otherwise it is the same
			// qualifier the actor's own serializer reports, matching how the qualified name is
			// built.
			Actor actor = objectInState.Actor;
			if (actor != null)
			{
				DomainClassXmlSerializer parentSerializer = directory.GetSerializer(actor.GetDomainClass().Id);
				return parentSerializer.GetMonikerQualifier(directory, actor);
			}
			else
			{
				return string.Empty;
			}
		}

    }
}
