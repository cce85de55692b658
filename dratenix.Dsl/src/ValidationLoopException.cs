/*
 * An exception that carries the NamedElement given to its constructor, read back through Problem.
 */
using System;

namespace dratenix.Dsl
{
	class ValidationLoopException : Exception
	{
		private NamedElement problem;

		public NamedElement Problem
		{
			get
			{
				return this.problem;
			}
		}

		public ValidationLoopException(NamedElement fault)
		{
			problem = fault;
		}
	}
}
