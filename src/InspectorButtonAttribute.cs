using UnityEngine;

// Dugme u inspektoru koje poziva imenovanu metodu (samo za editor, npr. test klik u DnevnaSoba)
public class InspectorButtonAttribute : PropertyAttribute
{
	public readonly string MethodName;

	public InspectorButtonAttribute(string MethodName)
	{
		this.MethodName = MethodName;
	}
}
