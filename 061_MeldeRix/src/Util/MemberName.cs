/*
 * Returns the name of the member or method a lambda refers to. For example, For(() => list.Count)
 * gives "Count" and For<Foo>(f => f.Run()) gives "Run". Every overload reads only the expression
 * body, and instance parameters serve just to infer T.
 */
using System;
using System.Linq.Expressions;

namespace MeldeRix.Util
{
	public static class MemberName
	{
		public static string For<T>(T instance, Expression<Action<T>> expression)
		{
			return FindMemberName(expression.Body);
		}

		public static string For<T>(Expression<Action<T>> expression)
		{		
			return FindMemberName(expression.Body);
		}

		public static string For(Expression<Action> expression)
		{
			return FindMemberName(expression.Body);
		}

		public static string For<T, TResult>(T instance, Expression<Func<T, TResult>> expression)
		{
			return FindMemberName(expression.Body);
		}

		public static string For<T, TResult>(Expression<Func<T, TResult>> expression)
		{
			return FindMemberName(expression.Body);
		}

		public static string For<TResult>(Expression<Func<TResult>> expression)
		{
			return FindMemberName(expression.Body);
		}

		/// <summary>
		/// For a chain such as a.B.C the outermost member, "C", is returned; any other body, such
		/// as a constant or arithmetic, throws ArgumentException.
		/// </summary>
		static string FindMemberName(Expression expression)
		{
			if (expression is MethodCallExpression)
			{
				return (expression as MethodCallExpression).Method.Name;
			}

			if (expression is MemberExpression)
			{
				return (expression as MemberExpression).Member.Name;
			}

			throw new ArgumentException("Invalid expression [" + expression + "]");
		}
	}
}
