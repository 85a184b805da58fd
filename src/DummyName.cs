/*
 * Holds a name, score, texture and rank, each exposed as a read-write property.
 */
using UnityEngine;

public class DummyName{
	private string name;
	private int score;
	private int rank;
	private Texture texture;

	/// <summary>
	/// The constructor takes texture before rank, which is not the order of the properties below.
	/// </summary>
	public DummyName(string name, int score, Texture texture, int rank){
		this.name = name;
		this.score = score;
		this.texture = texture;
		this.rank = rank;
	}

	public string Name {
		get {
			return name;
		}
		set {
			name = value;
		}
	}

	public int Score {
		get {
			return score;
		}
		set {
			score = value;
		}
	}
	
	public Texture Texture {
		get {
			return texture;
		}
		set {
			texture = value;
		}
	}
	
	public int Rank {
		get {
			return rank;
		}
		set {
			rank = value;
		}
	}
	
}
