/*
 * Component whose Start and ShowRecGamePlay methods both do nothing.
 */
using UnityEngine;

public class TGRecGamePlay : MonoBehaviour 
{
	public void Start()
	{
	}
	
	public void ShowRecGamePlay(string _title = null)
	{
	}
}
