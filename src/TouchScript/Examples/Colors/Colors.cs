/*
 * Spawns Total copies of Prefab under the child named Container. Each copy gets a random position
 * and one of nine colours.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace TouchScript.Examples.Colors
{
	public class Colors : MonoBehaviour {
		public Transform Prefab;
		public int Total = 10;
		
		private List<Color> colors = new List<Color>()
		{
			Color.blue,
			Color.cyan,
			Color.gray,
			Color.green,
			Color.magenta,
			Color.red,
			Color.white,
			Color.yellow,
			Color.black
		};

		void Start () 
		{
			var container = transform.Find("Container");
			for (var i = 0; i < Total; i++) 
			{
				var circle = Instantiate(Prefab);
				circle.SetParent(container);
				// The integer overload of Random.Range excludes its maximum, so x and y fall
				// between -100 and 99.
				circle.localPosition = new Vector3(UnityEngine.Random.Range(-100, 100), UnityEngine.Random.Range(-100, 100), 0);
				// Using .material gives each circle its own material copy before it is tinted.
				circle.GetComponent<Renderer>().material.color = colors[UnityEngine.Random.Range(0, colors.Count)];
			}
		}
	}
}
