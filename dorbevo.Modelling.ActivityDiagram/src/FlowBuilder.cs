namespace dorbevo.Modelling.ActivityDiagram
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	
	/// <summary>
	/// <para>Rules for creating <see cref="Flow"/> relationship.</para>
	/// </summary>
	/// <remarks>
	/// <para>The class provides customization of the domain defined
	/// <see cref="Connect(ModelElement,ModelElement)">Connect</see> method of
	/// <see cref="Flow"/> relationship and specifies design time validation for <see cref="Flow"/>
	/// by implementing <see cref="CanAcceptSource(ModelElement)">CanAcceptSource(ModelElement)</see>
	/// and <see cref="CanAcceptTarget(ModelElement)">CanAcceptTarget(ModelElement)</see> methods. The
	/// class can be modified to include more complex logic and validation rules on
	/// <see cref="Flow"/> instantiation.</para> 
	/// <para>NOTE: Use <see cref="FlowBuilder.Connect(ModelElement,ModelElement)"/> method to create
	/// a <see cref="Flow"/> relationship instance.</para>
	/// <para>NOTE: Builder classes – as a part of partial classes – always extend the main functionality
	/// of a model class and are not meant to change the main flow of the domain model.</para>
	/// </remarks>
	public static class FlowBuilder
	{
		#region BuilderRules members

		#region DefaultCanAcceptSource method
		/// <summary>
		/// Only Synchronization, ObjectInState, StartPoint, Task and MergeBranch can start a link.
		/// EndPoint is missing here, so an end point can never be a source, and Comment is handled
		/// by CommentReferencesSubjectsBuilder instead.
		/// </summary>
		private static bool DefaultCanAcceptSource(ModelElement candidate)
		{
			// A null candidate is rejected rather than thrown on, because the cursor check calls
			// this for whatever shape is under the mouse.
			if (candidate == null)
			{
				return false;
			}

			if (candidate is Synchronization)
			{
				return true;
			}
			if (candidate is ObjectInState)
			{
				return true;
			}
			if (candidate is StartPoint)
			{
				return true;
			}
			if (candidate is Task)
			{
				return true;
			}
			if (candidate is MergeBranch)
			{
				return true;
			}
				
			return false;
		}
		#endregion // DefaultCanAcceptSource method

		#region DefaultCanAcceptTarget method
		/// <summary>
		/// Target counterpart of DefaultCanAcceptSource. StartPoint is absent, so nothing can flow
		/// into a start point, and EndPoint is accepted only here.
		/// </summary>
		private static bool DefaultCanAcceptTarget(ModelElement candidate)
		{
			if (candidate == null)
			{
				return false;
			}

			if (candidate is Synchronization)
			{
				return true;
			}
			if (candidate is ObjectInState)
			{
				return true;
			}
			if (candidate is Task)
			{
				return true;
			}
			if (candidate is Task)
			{
				return true;
			}
			if (candidate is MergeBranch)
			{
				return true;
			}
			if (candidate is EndPoint)
			{
				return true;
			}
				
			return false;
		}
		#endregion // DefaultCanAcceptTarget method
			
		#region DefaultCanAcceptSourceAndTarget method
		/// <summary>
		/// Decides the exact pair. The allowed combinations are the nested type checks below, not
		/// the combination of CanAcceptSource and CanAcceptTarget. For example, Synchronization to
		/// ObjectInState passes both single checks but has no branch here, so it ends in false.
		/// </summary>
		private static bool DefaultCanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget)
		{
			// A null source is allowed only together with a null target, which returns false. A
			// target without a source is treated as a caller error.
			if (candidateSource == null)
			{
				if (candidateTarget != null)
				{
					throw new ArgumentNullException("candidateSource");
				}
			  	return false;
			}
			// This goes through the public CanAcceptSource, so any rule added there also limits
			// pairs.
			if (!CanAcceptSource(candidateSource))
			{
				return false;
			}
			// A null target means only the source side is being tested, as the cursor feedback
			// does before a target exists. Any valid source then passes.
			if (candidateTarget == null)
			{
				return true;
			}
			
			// Every pair branch below refuses a second link between the same ordered pair, so at
			// most one Flow or ObjectFlow exists from a given source to a given target. The
			// reverse direction is counted separately.
			if (candidateSource is Synchronization)
			{
				if (candidateTarget is EndPoint)
				{
					Synchronization source = (Synchronization)candidateSource;
					EndPoint target = (EndPoint)candidateTarget;
					if (target == null || source == null || Flow.GetLinks(source, target).Count > 0)
					{
						return false;
					}
				
					return true;
				}
				if (candidateTarget is Synchronization)
				{
					Synchronization source = (Synchronization)candidateSource;
					Synchronization target = (Synchronization)candidateTarget;
					if (target == null || source == null || Flow.GetLinks(source, target).Count > 0)
					{
						return false;
					}
				
					return true;
				}
				if (candidateTarget is Task)
				{
					Synchronization source = (Synchronization)candidateSource;
					Task target = (Task)candidateTarget;
					if (target == null || source == null || Flow.GetLinks(source, target).Count > 0)
					{
						return false;
					}
				
					return true;
				}
				if (candidateTarget is MergeBranch)
				{
					Synchronization source = (Synchronization)candidateSource;
					MergeBranch target = (MergeBranch)candidateTarget;
					if (target == null || source == null || Flow.GetLinks(source, target).Count > 0)
					{
						return false;
					}
				
					return true;
				}
			}
			// Pairs involving an object state are checked against ObjectFlow links, not Flow
			// links. DefaultConnect creates an ObjectFlow for these same pairs, and the two must
			// stay matched.
			if (candidateSource is ObjectInState)
			{
				if (candidateTarget is Task)
				{
					ObjectInState source = (ObjectInState)candidateSource;
					Task target = (Task)candidateTarget;
					if (target == null || source == null || ObjectFlow.GetLinks(source, target).Count > 0)
					{
						return false;
					}
				
					return true;
				}
				if (candidateTarget is ObjectInState)
				{
					ObjectInState source = (ObjectInState)candidateSource;
					ObjectInState target = (ObjectInState)candidateTarget;
					if (target == null || source == null || ObjectFlow.GetLinks(source, target).Count > 0)
					{
						return false;
					}
				
					return true;
				}
			}
			// A start point may link straight to an end point. It can never link to an
			// ObjectInState.
			if (candidateSource is StartPoint)
			{
				if (candidateTarget is EndPoint)
				{
					StartPoint source = (StartPoint)candidateSource;
					EndPoint target = (EndPoint)candidateTarget;
					if (target == null || source == null || Flow.GetLinks(source, target).Count > 0)
					{
						return false;
					}
				
					return true;
				}
				if (candidateTarget is Synchronization)
				{
					StartPoint source = (StartPoint)candidateSource;
					Synchronization target = (Synchronization)candidateTarget;
					if (target == null || source == null || Flow.GetLinks(source, target).Count > 0)
					{
						return false;
					}
				
					return true;
				}
				if (candidateTarget is Task)
				{
					StartPoint source = (StartPoint)candidateSource;
					Task target = (Task)candidateTarget;
					if (target == null || source == null || Flow.GetLinks(source, target).Count > 0)
					{
						return false;
					}
				
					return true;
				}
				if (candidateTarget is MergeBranch)
				{
					StartPoint source = (StartPoint)candidateSource;
					MergeBranch target = (MergeBranch)candidateTarget;
					if (target == null || source == null || Flow.GetLinks(source, target).Count > 0)
					{
						return false;
					}
				
					return true;
				}
			}
			// Task to Task also allows a task linked to itself, because only ObjectInState is
			// excluded from self-links in CanAcceptSourceAndTarget.
			if (candidateSource is Task)
			{
				if (candidateTarget is Synchronization)
				{
					Task source = (Task)candidateSource;
					Synchronization target = (Synchronization)candidateTarget;
					if (target == null || source == null || Flow.GetLinks(source, target).Count > 0)
					{
						return false;
					}
				
					return true;
				}
				if (candidateTarget is ObjectInState)
				{
					Task source = (Task)candidateSource;
					ObjectInState target = (ObjectInState)candidateTarget;
					if (target == null || source == null || ObjectFlow.GetLinks(source, target).Count > 0)
					{
						return false;
					}
				
					return true;
				}
				if (candidateTarget is EndPoint)
				{
					Task source = (Task)candidateSource;
					EndPoint target = (EndPoint)candidateTarget;
					if (target == null || source == null || Flow.GetLinks(source, target).Count > 0)
					{
						return false;
					}
				
					return true;
				}
				if (candidateTarget is Task)
				{
					Task source = (Task)candidateSource;
					Task target = (Task)candidateTarget;
					if (target == null || source == null || Flow.GetLinks(source, target).Count > 0)
					{
						return false;
					}
				
					return true;
				}
				if (candidateTarget is MergeBranch)
				{
					Task source = (Task)candidateSource;
					MergeBranch target = (MergeBranch)candidateTarget;
					if (target == null || source == null || Flow.GetLinks(source, target).Count > 0)
					{
						return false;
					}
				
					return true;
				}
			}
			if (candidateSource is MergeBranch)
			{
				if (candidateTarget is EndPoint)
				{
					MergeBranch source = (MergeBranch)candidateSource;
					EndPoint target = (EndPoint)candidateTarget;
					if (target == null || source == null || Flow.GetLinks(source, target).Count > 0)
					{
						return false;
					}
				
					return true;
				}
				if (candidateTarget is Synchronization)
				{
					MergeBranch source = (MergeBranch)candidateSource;
					Synchronization target = (Synchronization)candidateTarget;
					if (target == null || source == null || Flow.GetLinks(source, target).Count > 0)
					{
						return false;
					}
				
					return true;
				}
				if (candidateTarget is Task)
				{
					MergeBranch source = (MergeBranch)candidateSource;
					Task target = (Task)candidateTarget;
					if (target == null || source == null || Flow.GetLinks(source, target).Count > 0)
					{
						return false;
					}
				
					return true;
				}
				if (candidateTarget is MergeBranch)
				{
					MergeBranch source = (MergeBranch)candidateSource;
					MergeBranch target = (MergeBranch)candidateTarget;
					if (target == null || source == null || Flow.GetLinks(source, target).Count > 0)
					{
						return false;
					}
				
					return true;
				}
			}
				
			// Reached by any source type whose target has no branch above. Each source branch only
			// returns from inside a matching target check.
			return false;
		}
		#endregion // DefaultCanAcceptSourceAndTarget method

		#region DefaultConnect method
		/// <summary>
		/// Creates the link only for a pair that CanAcceptSourceAndTarget accepts. The branches
		/// here must mirror that table: a pair accepted there but missing here reaches the
		/// InvalidOperationException.
		/// </summary>
		private static ElementLink DefaultConnect(ModelElement source, ModelElement target)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}
			if (target == null)
			{
				throw new ArgumentNullException("target");
			}

		    // Validation is repeated at creation, so a duplicate link or a disallowed pair throws
		    // here even when the caller skipped the check.
		    if (CanAcceptSourceAndTarget(source, target))
			{
			    if (source is Synchronization)
			    {
			    	if (target is EndPoint)
			    	{
			    		Synchronization local1 = (Synchronization)source;
			    		EndPoint local2 = (EndPoint)target;
			    		// The Flow constructor takes FlowElement ends, so each concrete element
			    		// type is cast up before the link is built.
			    		ElementLink newElementLink1 = new Flow((FlowElement)local1, (FlowElement)local2);
			    		// Only link types that carry a name property receive a generated unique
			    		// name. Others are returned unnamed.
			    		if (DomainClassInfo.HasNameProperty(newElementLink1))
			    		{
			    			DomainClassInfo.SetUniqueName(newElementLink1);
			    		}
			    		return newElementLink1;	
			    	}
			    	if (target is Synchronization)
			    	{
			    		Synchronization local3 = (Synchronization)source;
			    		Synchronization local4 = (Synchronization)target;
			    		ElementLink newElementLink2 = new Flow((FlowElement)local3, (FlowElement)local4);
			    		if (DomainClassInfo.HasNameProperty(newElementLink2))
			    		{
			    			DomainClassInfo.SetUniqueName(newElementLink2);
			    		}
			    		return newElementLink2;	
			    	}
			    	if (target is Task)
			    	{
			    		Synchronization local5 = (Synchronization)source;
			    		Task local6 = (Task)target;
			    		ElementLink newElementLink3 = new Flow((FlowElement)local5, (FlowElement)local6);
			    		if (DomainClassInfo.HasNameProperty(newElementLink3))
			    		{
			    			DomainClassInfo.SetUniqueName(newElementLink3);
			    		}
			    		return newElementLink3;	
			    	}
			    	if (target is MergeBranch)
			    	{
			    		Synchronization local7 = (Synchronization)source;
			    		MergeBranch local8 = (MergeBranch)target;
			    		ElementLink newElementLink4 = new Flow((FlowElement)local7, (FlowElement)local8);
			    		if (DomainClassInfo.HasNameProperty(newElementLink4))
			    		{
			    			DomainClassInfo.SetUniqueName(newElementLink4);
			    		}
			    		return newElementLink4;	
			    	}
			    }
			    if (source is ObjectInState)
			    {
			    	if (target is Task)
			    	{
			    		ObjectInState local9 = (ObjectInState)source;
			    		Task local10 = (Task)target;
			    		// Object-state pairs produce an ObjectFlow between ObjectFlowElement ends,
			    		// not a Flow.
			    		ElementLink newElementLink5 = new ObjectFlow((ObjectFlowElement)local9, (ObjectFlowElement)local10);
			    		if (DomainClassInfo.HasNameProperty(newElementLink5))
			    		{
			    			DomainClassInfo.SetUniqueName(newElementLink5);
			    		}
			    		return newElementLink5;	
			    	}
			    	if (target is ObjectInState)
			    	{
			    		ObjectInState local11 = (ObjectInState)source;
			    		ObjectInState local12 = (ObjectInState)target;
			    		ElementLink newElementLink6 = new ObjectFlow((ObjectFlowElement)local11, (ObjectFlowElement)local12);
			    		if (DomainClassInfo.HasNameProperty(newElementLink6))
			    		{
			    			DomainClassInfo.SetUniqueName(newElementLink6);
			    		}
			    		return newElementLink6;	
			    	}
			    }
			    if (source is StartPoint)
			    {
			    	if (target is EndPoint)
			    	{
			    		StartPoint local13 = (StartPoint)source;
			    		EndPoint local14 = (EndPoint)target;
			    		ElementLink newElementLink7 = new Flow((FlowElement)local13, (FlowElement)local14);
			    		if (DomainClassInfo.HasNameProperty(newElementLink7))
			    		{
			    			DomainClassInfo.SetUniqueName(newElementLink7);
			    		}
			    		return newElementLink7;	
			    	}
			    	if (target is Synchronization)
			    	{
			    		StartPoint local15 = (StartPoint)source;
			    		Synchronization local16 = (Synchronization)target;
			    		ElementLink newElementLink8 = new Flow((FlowElement)local15, (FlowElement)local16);
			    		if (DomainClassInfo.HasNameProperty(newElementLink8))
			    		{
			    			DomainClassInfo.SetUniqueName(newElementLink8);
			    		}
			    		return newElementLink8;	
			    	}
			    	if (target is Task)
			    	{
			    		StartPoint local17 = (StartPoint)source;
			    		Task local18 = (Task)target;
			    		ElementLink newElementLink9 = new Flow((FlowElement)local17, (FlowElement)local18);
			    		if (DomainClassInfo.HasNameProperty(newElementLink9))
			    		{
			    			DomainClassInfo.SetUniqueName(newElementLink9);
			    		}
			    		return newElementLink9;	
			    	}
			    	if (target is MergeBranch)
			    	{
			    		StartPoint local19 = (StartPoint)source;
			    		MergeBranch local20 = (MergeBranch)target;
			    		ElementLink newElementLink10 = new Flow((FlowElement)local19, (FlowElement)local20);
			    		if (DomainClassInfo.HasNameProperty(newElementLink10))
			    		{
			    			DomainClassInfo.SetUniqueName(newElementLink10);
			    		}
			    		return newElementLink10;	
			    	}
			    }
			    if (source is Task)
			    {
			    	if (target is Synchronization)
			    	{
			    		Task local21 = (Task)source;
			    		Synchronization local22 = (Synchronization)target;
			    		ElementLink newElementLink11 = new Flow((FlowElement)local21, (FlowElement)local22);
			    		if (DomainClassInfo.HasNameProperty(newElementLink11))
			    		{
			    			DomainClassInfo.SetUniqueName(newElementLink11);
			    		}
			    		return newElementLink11;	
			    	}
			    	if (target is ObjectInState)
			    	{
			    		Task local23 = (Task)source;
			    		ObjectInState local24 = (ObjectInState)target;
			    		ElementLink newElementLink12 = new ObjectFlow((ObjectFlowElement)local23, (ObjectFlowElement)local24);
			    		if (DomainClassInfo.HasNameProperty(newElementLink12))
			    		{
			    			DomainClassInfo.SetUniqueName(newElementLink12);
			    		}
			    		return newElementLink12;	
			    	}
			    	if (target is EndPoint)
			    	{
			    		Task local25 = (Task)source;
			    		EndPoint local26 = (EndPoint)target;
			    		ElementLink newElementLink13 = new Flow((FlowElement)local25, (FlowElement)local26);
			    		if (DomainClassInfo.HasNameProperty(newElementLink13))
			    		{
			    			DomainClassInfo.SetUniqueName(newElementLink13);
			    		}
			    		return newElementLink13;	
			    	}
			    	if (target is Task)
			    	{
			    		Task local27 = (Task)source;
			    		Task local28 = (Task)target;
			    		ElementLink newElementLink14 = new Flow((FlowElement)local27, (FlowElement)local28);
			    		if (DomainClassInfo.HasNameProperty(newElementLink14))
			    		{
			    			DomainClassInfo.SetUniqueName(newElementLink14);
			    		}
			    		return newElementLink14;	
			    	}
			    	if (target is MergeBranch)
			    	{
			    		Task local29 = (Task)source;
			    		MergeBranch local30 = (MergeBranch)target;
			    		ElementLink newElementLink15 = new Flow((FlowElement)local29, (FlowElement)local30);
			    		if (DomainClassInfo.HasNameProperty(newElementLink15))
			    		{
			    			DomainClassInfo.SetUniqueName(newElementLink15);
			    		}
			    		return newElementLink15;	
			    	}
			    }
			    if (source is MergeBranch)
			    {
			    	if (target is EndPoint)
			    	{
			    		MergeBranch local31 = (MergeBranch)source;
			    		EndPoint local32 = (EndPoint)target;
			    		ElementLink newElementLink16 = new Flow((FlowElement)local31, (FlowElement)local32);
			    		if (DomainClassInfo.HasNameProperty(newElementLink16))
			    		{
			    			DomainClassInfo.SetUniqueName(newElementLink16);
			    		}
			    		return newElementLink16;	
			    	}
			    	if (target is Synchronization)
			    	{
			    		MergeBranch local33 = (MergeBranch)source;
			    		Synchronization local34 = (Synchronization)target;
			    		ElementLink newElementLink17 = new Flow((FlowElement)local33, (FlowElement)local34);
			    		if (DomainClassInfo.HasNameProperty(newElementLink17))
			    		{
			    			DomainClassInfo.SetUniqueName(newElementLink17);
			    		}
			    		return newElementLink17;	
			    	}
			    	if (target is Task)
			    	{
			    		MergeBranch local35 = (MergeBranch)source;
			    		Task local36 = (Task)target;
			    		ElementLink newElementLink18 = new Flow((FlowElement)local35, (FlowElement)local36);
			    		if (DomainClassInfo.HasNameProperty(newElementLink18))
			    		{
			    			DomainClassInfo.SetUniqueName(newElementLink18);
			    		}
			    		return newElementLink18;	
			    	}
			    	if (target is MergeBranch)
			    	{
			    		MergeBranch local37 = (MergeBranch)source;
			    		MergeBranch local38 = (MergeBranch)target;
			    		ElementLink newElementLink19 = new Flow((FlowElement)local37, (FlowElement)local38);
			    		if (DomainClassInfo.HasNameProperty(newElementLink19))
			    		{
			    			DomainClassInfo.SetUniqueName(newElementLink19);
			    		}
			    		return newElementLink19;	
			    	}
			    }
			}

			// Thrown when the pair was rejected, including when an identical link already exists,
			// or when no branch matched.
			throw new InvalidOperationException();
		}
		#endregion // DefaultConnect method

		#endregion // BuilderRules members
		
		#region Restricted BuilderRules members

		/// <summary>
		/// <para>Verifies whether a source and target can form a
		/// <see cref="Flow"/> relationship.</para>
		/// </summary>
		/// <param name="candidateSource"><see cref="ModelElement"/> to be used as a source
		/// of <see cref="Flow"/> relationship when creation is allowed.</param>
		/// <param name="candidateTarget"><see cref="ModelElement"/> to be used as a target
		/// of <see cref="Flow"/> relationship when creation is allowed.</param>
		/// <returns><see langword="true"/> when a relationship can be created;
		/// otherwise <see langword="false" />.</returns>
		/// <remarks>
		/// An object state cannot be connected to itself. In addition to this method,
		/// validation can be performed by modifying rules for source and target via
		/// <see cref="CanAcceptSource(ModelElement)">CanAcceptSource(ModelElement)</see>
		/// and <see cref="CanAcceptTarget(ModelElement)">CanAcceptTarget(ModelElement)</see>
		/// correspondingly.
		/// </remarks>
		/// <exception cref="ArgumentNullException">The <paramref name="candidateSource"/>
		/// cannot be <see langword="null"/> when <paramref name="candidateTarget"/> is set.</exception>
		public static bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget)
		{
			// An object state linked to itself is rejected before the general rules run. This
			// comparison is by reference, and when both arguments are null it falls through to the
			// default check, which returns false.
			if ((object) candidateTarget == (object) candidateSource && candidateSource is ObjectInState)
			{
				return false;
			}
			return DefaultCanAcceptSourceAndTarget(candidateSource, candidateTarget);
		}
		
		/// <summary>
		/// <para>Verifies whether a source can form a <see cref="Flow"/>
		/// relationship.</para> 
		/// </summary>
		/// <param name="candidate"><see cref="ModelElement"/> to be used as a source
		/// of <see cref="Flow"/> relationship when creation is allowed.</param>
		/// <returns><see langword="true"/> if a <see cref="Flow"/> can have a
		/// passed-in instance as its source; otherwise <see langword="false"/>.</returns>
		/// <remarks>
		/// <para>NOTE: The method can be modified to include more complex validation
		/// rules for creation of <see cref="Flow"/>.</para>
		/// </remarks>
		public static bool CanAcceptSource(ModelElement candidate)
		{
			// Used both for the source-only cursor test and inside the pair check, so a rule
			// tightened here affects both.
			return DefaultCanAcceptSource(candidate);
		}
		
		/// <summary>
		/// <para>Verifies whether a target can form a <see cref="Flow"/>
		/// relationship.</para> 
		/// </summary>
		/// <param name="candidate"><see cref="ModelElement"/> to be used as a target
		/// of <see cref="Flow"/> relationship when creation is allowed.</param>
		/// <returns><see langword="true"/> if a <see cref="Flow"/> can have a
		/// passed-in instance as its target; otherwise <see langword="false"/>.</returns>
		/// <remarks>
		/// <para>NOTE: The method can be modified to include more complex validation
		/// rules for creation of <see cref="Flow"/>.</para>
		/// </remarks>
		public static bool CanAcceptTarget(ModelElement candidate)
		{
			// The pair check in DefaultCanAcceptSourceAndTarget does not call this, so a rule
			// added here does not by itself block a pair.
			return DefaultCanAcceptTarget(candidate);
		}
		
		/// <summary>
		/// <para>Creates a <see cref="Flow"/> relationship
		/// instance.</para>
		/// </summary>
		/// <param name="source">Source element of a new <see cref="Flow"/>
		/// relationship instance to be created.</param>
		/// <param name="target">Target element of a new <see cref="Flow"/>
		/// relationship instance to be created.</param>
		/// <returns><see cref="ElementLink"/> instance of the created
		/// <see cref="Flow"/> relationship type.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="source"/> and/or
		/// <paramref name="target"/> are <see langword="null"/>.</exception>
		/// <exception cref="InvalidOperationException"><paramref name="source"/> and/or
		/// <paramref name="target"/> are not valid elements for a <see cref="Flow"/>
		/// relationship type being created by calling
		/// <see cref="CanAcceptTarget(ModelElement)">CanAcceptTarget(ModelElement)</see>
		/// and <see cref="CanAcceptSource(ModelElement)">CanAcceptSource(ModelElement)</see>
		/// correspondingly.</exception>
		public static ElementLink Connect(ModelElement source, ModelElement target)
		{
			return DefaultConnect(source, target);
		}
		#endregion // Restricted BuilderRules members
	}
	/// <summary>
	/// Rules for linking a Comment to the diagram elements it refers to. This uses the same
	/// structure as FlowBuilder, but with a single allowed pair.
	/// </summary>
	public static class CommentReferencesSubjectsBuilder
	{
		public static bool CanAcceptSource(ModelElement candidate)
		{
			if (candidate == null)
			{
				return false;
			}

			if (candidate is Comment)
			{
				return true;
			}
				
			return false;
		}
		public static bool CanAcceptTarget(ModelElement candidate)
		{
			if (candidate == null)
			{
				return false;
			}

			// Any FlowElement can be referenced, so the allowed targets are decided by which types
			// derive from FlowElement rather than by a list.
			if (candidate is FlowElement)
			{
				return true;
			}
				
			return false;
		}
		public static bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget)
		{
			if (candidateSource == null)
			{
				if (candidateTarget != null)
				{
					throw new ArgumentNullException("candidateSource");
				}
			  	return false;
			}
			if (!CanAcceptSource(candidateSource))
			{
				return false;
			}
			if (candidateTarget == null)
			{
				return true;
			}
			
			if (candidateSource is Comment)
			{
				if (candidateTarget is FlowElement)
				{
					Comment source = (Comment)candidateSource;
					FlowElement target = (FlowElement)candidateTarget;
					// A comment can reference a given element at most once. Repeated attempts
					// return false here and throw in Connect.
					if (target == null || source == null || CommentReferencesSubjects.GetLinks(source, target).Count > 0)
					{
						return false;
					}
				
					return true;
				}
			}
				
			return false;
		}
		/// <summary>
		/// <para>Creates a <see cref="CommentReferencesSubjects"/> relationship instance.</para>
		/// </summary>
		/// <param name="source">Source element of a new <see cref="CommentReferencesSubjects"/> relationship instance
		/// to be created.</param>
		/// <param name="target">Target element of a new <see cref="CommentReferencesSubjects"/> relationship instance
		/// to be created.</param>
		/// <returns><see cref="ElementLink"/> instance of the created <see cref="CommentReferencesSubjects"/>
		/// relationship type.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="source"/> and/or <paramref name="target"/> are <see langword="null"/>.</exception>
		/// <exception cref="InvalidOperationException"><paramref name="source"/> and/or <paramref name="target"/> are not valid elements
		/// for a <see cref="CommentReferencesSubjects"/> relationship type being created by calling
		/// <see cref="CanAcceptTarget(ModelElement)">CanAcceptTarget(ModelElement)</see> and
		/// <see cref="CanAcceptSource(ModelElement)">CanAcceptSource(ModelElement)</see>
		/// correspondingly.</exception>
		public static ElementLink Connect(ModelElement source, ModelElement target)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}
			if (target == null)
			{
				throw new ArgumentNullException("target");
			}

		    if (CanAcceptSourceAndTarget(source, target))
			{
			    if (source is Comment)
			    {
			    	if (target is FlowElement)
			    	{
			    		Comment local1 = (Comment)source;
			    		FlowElement local2 = (FlowElement)target;
			    		ElementLink newElementLink1 = new CommentReferencesSubjects(local1, local2);
			    		if (DomainClassInfo.HasNameProperty(newElementLink1))
			    		{
			    			DomainClassInfo.SetUniqueName(newElementLink1);
			    		}
			    		return newElementLink1;	
			    	}
			    }
			}

			// Reached when the pair was rejected or already linked.
			throw new InvalidOperationException();
		}
	}
}
