using System;
using System.Collections.Generic;

namespace Ixtera.GARVEREN.Controls.Utilities
{
	/// <summary>
	/// A helper class to make mathematical matrix computations simpler.
	/// </summary>
	internal static class MatrixHelper
	{
		/// <summary>
		/// This function swaps all zero-values in a matrix to other directions until the the matrix ends with zero-only.
		/// </summary>
		/// <typeparam name="T">The datatype of the matrix.</typeparam>
		/// <param name="matrix">The matrix to work on.</param>
		/// <param name="vertical">True for vertical bubbling.</param>
		public static void Bubble<T>(ref T[,] matrix, bool vertical = true)
		{
			var n0 = vertical ? 1 : 0;
			var n1 = vertical ? 0 : 1;

			var get = vertical ? (Func<T[,], int, int, T>)((arr, i0, i1) => arr[i1, i0]) : ((arr, i0, i1) => arr[i0, i1]);
			var set = vertical ? (Action<T[,], int, int, T>)((arr, i0, i1, val) => arr[i1, i0] = val) : ((arr, i0, i1, val) => arr[i0, i1] = val);

			for (int i = 0; i < matrix.GetLength(n0); i++)
			{
				for (int j = 0; j < matrix.GetLength(n1) - 1; j++)
				{
					if (EqualityComparer<T>.Default.Equals(get(matrix, i, j), default(T)))
					{
						var swap = true;
						for (var k = j + 1; k < matrix.GetLength(n1); k++)
						{
							if (!EqualityComparer<T>.Default.Equals(get(matrix, i, k), default(T)))
							{
								swap = false;
								break;
							}
						}
						if (swap) { break; }

						for (int k = j + 1; k < matrix.GetLength(n1); k++)
						{
							set(matrix, i, k - 1, get(matrix, i, k));
							if (k == matrix.GetLength(n1) - 1) { set(matrix, i, k, default(T)); }
						}

						j--;
					}
				}
			}
		}

		/// <summary>
		/// Copies the source matrix to target matrix.
		/// </summary>
		/// <typeparam name="T">The datatype of the matrices.</typeparam>
		/// <param name="source">The array or matrix to copy.</param>
		/// <param name="target">The target array or matrix to copy to.</param>
		/// <exception cref="System.InvalidOperationException">target array must be bigger than source array in all dimensions.</exception>
		public static void CopyTo<T>(this T[,] source, T[,] target)
		{
			if ((source.GetLength(0) > target.GetLength(0)) || (source.GetLength(1) > target.GetLength(1))) { throw new InvalidOperationException("target array must be bigger than source array in all dimensions."); }
			for (int i = 0; i < source.GetLength(0); i++)
			{
				int s = i * source.GetLength(1);
				int t = i * target.GetLength(1);
				int l = source.GetLength(1);
				Array.ConstrainedCopy(source, s, target, t, l);
			}
		}

		/// <summary>
		/// Copies the source matrix to target matrix.
		/// </summary>
		/// <typeparam name="T1">The datatype of the source matrix.</typeparam>
		/// <typeparam name="T2">The datatype of the target matrix.</typeparam>
		/// <param name="source">The array or matrix to copy.</param>
		/// <param name="target">The target array or matrix to copy to.</param>
		/// <param name="transform">Transformation function that transforms T1 to T2.</param>
		/// <exception cref="System.InvalidOperationException">target array must be bigger than or equal to source array in all dimensions.</exception>
		public static void CopyTo<T1, T2>(this T1[,] source, T2[,] target, Func<T1, T2> transform)
		{
			if ((source.GetLength(0) > target.GetLength(0)) || (source.GetLength(1) > target.GetLength(1))) { throw new InvalidOperationException("target array must be bigger than or equal to source array in all dimensions."); }
			for (int i = 0; i < source.GetLength(0); i++)
			{
				for (int j = 0; j < source.GetLength(1); j++)
				{
					target[i, j] = transform(source[i, j]);
				}
			}
		}

		/// <summary>
		/// Removes empty columns and rows from a given matrix.
		/// </summary>
		/// <typeparam name="T">The datatype of the matrix to be densified.</typeparam>
		/// <param name="matrix">The matrix to work on.</param>
		public static void Densify<T>(ref T[,] matrix)
		{
			DensifyColumns(ref matrix);
			DensifyRows(ref matrix);
		}

		private static void DensifyColumns<T>(ref T[,] matrix)
		{
			var emptyColumns = new Queue<int>();
			for (int j = 0; j < matrix.GetLength(1); j++)
			{
				var empty = true;
				for (int i = 0; i < matrix.GetLength(0); i++)
				{
					if (!EqualityComparer<T>.Default.Equals(matrix[i, j], default(T))) { empty = false; }
				}

				if (empty) { emptyColumns.Enqueue(j); }
			}

			if (emptyColumns.Count > 0)
			{
				var densened = new T[matrix.GetLength(0), matrix.GetLength(1) - emptyColumns.Count];
				var disp = 0;
				var sum = 0;
				var offset = true;
				if (densened.GetLength(1) > 0)
				{
					while (true)
					{
						for (int i = 0; i < matrix.GetLength(0); i++)
						{
							int srcIndex = disp + (matrix.GetLength(1) * i) + (offset ? 0 : 1);
							int dstIndex = disp + (densened.GetLength(1) * i) - sum + (offset ? 0 : 1);
							int length = densened.GetLength(1) - (dstIndex % densened.GetLength(1));
							if ((dstIndex < densened.Length) && (srcIndex - (i * matrix.GetLength(1)) < matrix.GetLength(1))) { Array.ConstrainedCopy(matrix, srcIndex, densened, dstIndex, length); }
						}
						if (emptyColumns.Count == 0) { break; }
						disp = emptyColumns.Dequeue();
						offset = false;
						sum++;
						while ((emptyColumns.Count > 0) && ((disp + 1) == emptyColumns.Peek()))
						{
							disp = emptyColumns.Dequeue();
							sum++;
						}
					}
				}
				matrix = densened;
			}
		}

		private static void DensifyRows<T>(ref T[,] matrix)
		{
			var emptyRows = new List<int>();
			for (int i = 0; i < matrix.GetLength(0); i++)
			{
				var empty = true;
				for (int j = 0; j < matrix.GetLength(1); j++)
				{
					if (!EqualityComparer<T>.Default.Equals(matrix[i, j], default(T))) { empty = false; }
				}

				if (empty) { emptyRows.Add(i); }
			}

			if (emptyRows.Count > 0)
			{
				var densened = new T[matrix.GetLength(0) - emptyRows.Count, matrix.GetLength(1)];
				if (densened.GetLength(1) > 0)
				{
					var sum = 0;
					for (int i = 0; i < matrix.GetLength(0); i++)
					{
						if (!emptyRows.Contains(i))
						{
							var srcIndex = matrix.GetLength(1) * i;
							var dstIndex = densened.GetLength(1) * (sum++);
							var length = densened.GetLength(1);
							Array.ConstrainedCopy(matrix, srcIndex, densened, dstIndex, length);
						}
					}
				}

				matrix = densened;
			}
		}
	}
}
