/*
 * Declares the kinds of value a localized term can hold, and the modes for updating terms from a
 * spreadsheet.
 */
using System;

namespace I2.Loc
{
	public enum eTermType { Text, Font, Texture, AudioClip, GameObject, Sprite, Material, Object }

	public enum eSpreadsheetUpdateMode { None, Replace, Merge, AddNewTerms}
}
