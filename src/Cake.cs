using UnityEngine;
using UnityEngine.UI;

public class Cake : MonoBehaviour
{
	public Text m_textNumber;
}
