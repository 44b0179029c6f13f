/*
 * Contract for scene lookup setup; GameMode and PigPlayer implement it and call it from Start.
 */
using UnityEngine;

public interface Initializer {
	void Initialize();
}
