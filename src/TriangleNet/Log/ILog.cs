/*
 * Generic log contract over ILogItem entries: add or clear entries, record info, warnings and
 * errors, and expose Data and Level.
 */
using System.Collections.Generic;

namespace TriangleNet.Log
{
	public interface ILog<T> where T : ILogItem
	{
		void Add(T item);
		void Clear();

		void Info(string message);
		void Error(string message, string info);
		void Warning(string message, string info);

		IList<T> Data { get; }
		LogLevel Level { get; }
	}
}
