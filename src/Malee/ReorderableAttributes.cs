/*
 * Defines an inspector attribute whose flags turn add, remove and drag on or off for a reorderable
 * list. Also defines a serializable wrapper over a plain T[] that grows and shrinks by
 * reallocating the array.
 */
using System;
using UnityEngine;


namespace Malee
{
	/// <summary>
	/// Custom attribute used for making reorderable list for Unity serializble types. In cases when it won't be used,
	/// every Array and List will be reorderable.
	/// </summary>
	public class ReorderableAttribute : PropertyAttribute
	{
		public bool add;
		public bool remove;
		public bool draggable;

		public string headerNameProperty;

		/// <summary>
		/// Both the parameterless and the header-only form enable add, remove and dragging.
		/// </summary>
		public ReorderableAttribute() : this(null) { }

		public ReorderableAttribute(string headerNameProperty)
			: this(true, true, true, headerNameProperty) { }

		public ReorderableAttribute(bool add, bool remove, bool draggable, string headerNameProperty = null)
		{

			this.add = add;
			this.remove = remove;
			this.draggable = draggable;

			this.headerNameProperty = headerNameProperty;

		}
	}


	




	/// <summary>
	/// Serializeable ReorderableArray
	/// </summary>
	/// <typeparam name="T"></typeparam>
	[Serializable]
	public abstract class ReorderableArray<T> 
	{
		[SerializeField]
		private int id;

		[SerializeField]
		private T[] array = new T[0];

		public ReorderableArray() : this(0) { }
		public ReorderableArray(int length)
		{
			array = new T[length];
		}

		public T this[int index]
		{
			get
			{
				return array[index];
			}

			set
			{
				array[index] = value;
			}
		}

		public int Length
		{
			get
			{
				return array.Length;
			}
		}

		/// <summary>
		/// Returns the backing array itself, so writes through it change the list. Add and Remove
		/// replace the array, so references taken earlier become stale.
		/// </summary>
		public T[] Array
		{
			get
			{
				return array;
			}
		}



		/// <summary>
		/// Each call allocates a new array one element longer, e.g. length 3 becomes 4 with value
		/// at index 3.
		/// </summary>
		public void Add(T value) 
		{
			System.Array.Resize<T>(ref array, array.Length + 1);
			array[array.Length - 1] = value;
		}

		public void Remove(T value)
		{
			// Removes only the first match and does nothing if there is none; the two copies skip
			// that slot, e.g. removing b from [a,b,c] gives [a,c].
			int index = System.Array.IndexOf(array, value);
			if (index >= 0) 
			{
				int count = array.Length;
				T[] newArray = new T[count - 1];

				System.Array.Copy(array, newArray, index);
				System.Array.Copy(array, index + 1, newArray, index, (count - (index + 1)));
				array = newArray;
			}
		}
	}
}
