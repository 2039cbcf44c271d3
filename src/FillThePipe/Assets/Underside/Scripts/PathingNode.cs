using System;

using UnityEngine;

[System.Serializable]
public class PathingNode : MonoBehaviour {
	//has a reference to all the close nodes
	public PathingNode[] Neighbours;

	// Use this for initialization
	public virtual void Start () {
		// Nodes are visible only in the editor.
		if(!Application.isEditor)
			renderer.enabled = false;//only show this in the scene addition mode when we are editing it
		//otheriwse ignore it as it cause rendering errors
	}

	//let this function be used by random wondering things
	public virtual PathingNode next () {
		//give a random path to work with
		int n = UnityEngine.Random.Range(0, Neighbours.Length);

		// The int Random.Range excludes its upper bound, so each neighbour is equally likely.
		// Neighbours needs at least one entry or the index is out of range.
		return Neighbours[n];
	}

	//use this for paths that have !Neighbours[0].next.next as well as the next, but they don't know of the ! one
	//call add node to get that done
	public virtual void addNode(PathingNode node) {
		//check to see if it has already been added, if not then try adding it.

		//check for reference through all elements
		for(int i=0; i<Neighbours.Length; i++)
			if(Neighbours[i].Equals(node))//reference equals
				return;//this added twice, no problem

		// A node already listed is skipped, so repeated calls keep one entry. Otherwise the array
		// grows by one, with the new node last.
		PathingNode[] newNeighbours = new PathingNode[Neighbours.Length + 1];//copy current array

		for(int i=0; i<Neighbours.Length; i++)
			newNeighbours[i] = Neighbours[i];
		newNeighbours[Neighbours.Length] = node;	//throw the node at the end

		Neighbours = newNeighbours;
	}

	public virtual void OnDrawGizmosSelected () {
		//render painted gizmo to let people move it around with respect to it's other nodes
		Gizmos.color = Color.white;

		// Each edge gets a small sphere 20% of the way from this node, marking which end owns the
		// link.
		for(int i=0; i<Neighbours.Length; i++) {
			Gizmos.DrawLine(gameObject.transform.position, Neighbours[i].gameObject.transform.position);
			Gizmos.DrawSphere(Vector3.Lerp(gameObject.transform.position, Neighbours[i].gameObject.transform.position, .2f), .1f);
		}

		Gizmos.DrawSphere(gameObject.transform.position, .2f);
	}
}
