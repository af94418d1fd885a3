/*
 * Holds one building's placement (y angle, x/z position, three scale values) as a serializable
 * record and converts it to and from a text line of '#'-separated fields. ToString writes each
 * value with four decimals and a trailing '#', so splitting that line yields seven parts with an
 * empty last one. FromString ignores that part because it reads only the first six.
 */
using System;

[Serializable]
public class BuildingPersist {



	public float angle;
	public float x;
	public float z;
	public float scaleX;
	public float scaleY;
	public float scaleZ;
	 
	public BuildingPersist() {
		
	}
	
	public BuildingPersist(float angle_, float x_, float z_, float scaleX_, float scaleY_, float scaleZ_) {
		this.angle = angle_;
		this.x = x_;
		this.z = z_;
		this.scaleX = scaleX_;
		this.scaleY = scaleY_;
		this.scaleZ = scaleZ_;
	}

	public void FromString(string buffer) {
		string[] reg = buffer.Split('#');
		
		int indice = 0;
		this.angle = float.Parse(reg[indice++]);
		this.x = float.Parse(reg[indice++]);
		this.z = float.Parse(reg[indice++]);
		this.scaleX = float.Parse(reg[indice++]);
		this.scaleY = float.Parse(reg[indice++]);
		this.scaleZ = float.Parse(reg[indice++]);
	}
	
	public override string ToString() {
		String buffer = string.Empty;
		
		buffer += angle.ToString("0.0000") + "#";
		buffer += x.ToString("0.0000") + "#";
		buffer += z.ToString("0.0000") + "#";
		buffer += scaleX.ToString("0.0000") + "#";
		buffer += scaleY.ToString("0.0000") + "#";
		buffer += scaleZ.ToString("0.0000") + "#";


		return buffer;
	}
}
