using UnityEngine;

/// <summary>
/// Audio pick sub item mode. Sub picker defines how that pickers child items are chosen by the picker/cue
/// Types of sub items differentiate - audio clips and other pickers, or their common base the AudioCueOutput Source.
/// </summary>
public enum AudioPickSubItemMode
{
	/// <summary>
	/// Values are explicit because Unity serializes enum fields as integers, so renumbering would
	/// change the mode of saved assets. Disabled, at 0, is an unset field's default.
	/// </summary>
	Disabled = 					0,
	Random   = 					1,
	RandomNotSameTwice =		2,
	Sequence = 					3,
	SequenceWithRandomStart =   4,
	AllSimultaneously = 		5,
	TwoSimultaneously =			6,
	/// <summary>
	/// Uses the first in the subpicker as start for non-looping sequences then if its set to loop uses the rest of the sequence as loop!
	/// </summary>
	StartLoopSequenceWithFirst = 7
}

/// <summary>
/// Audio object category. 
/// </summary>
public enum AudioSubItemType
{
	/// <summary>
	/// Whether it's just a clip we are talking about.
	/// </summary>
	Clip = 0,
	/// <summary>
	/// Or we're talking about another sound object
	/// </summary>
	Item = 1
}
