/*
 * Declares two operations that each take a GUIStyle to act on.
 */
using UnityEngine;

public interface ILabelParameter
{
	void Backup(GUIStyle style);
	void Update(GUIStyle style);
}
