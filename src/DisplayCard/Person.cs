/*
 * Holds one settable name string and nothing else.
 */
using System.Windows.Forms;

namespace SmartCardCleaner.DisplayCard
{
	class Person
	{
		public string Name { get; set; }
	}
}
