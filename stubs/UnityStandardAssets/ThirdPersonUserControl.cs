// Stand-in for Unity Standard Assets' third-person controller: walks its object with the Horizontal/Vertical axes.
using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson
{
	public class ThirdPersonUserControl : MonoBehaviour
	{
		private const float speed = 2f;

		void Update()
		{
			Vector3 move = new Vector3(Input.GetAxis("Horizontal"), 0f, Input.GetAxis("Vertical"));
			transform.position += move * speed * Time.deltaTime;
		}
	}
}
