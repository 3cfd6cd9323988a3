/*
 * Holds a fixed list of headline, description and colour entries built in the constructor and
 * returns one at random. Entries keep the order in which they were added. The colours are shared
 * static values copied into each entry, because Color is a struct, so assigning a static colour
 * later does not change entries already built.
 */
using UnityEngine;
using System.Collections.Generic;

public class TextResources
{
	/// <summary>
	/// Headline and Description are shown as text, and color tints the result background; its alpha
	/// is replaced by a fader at draw time.
	/// </summary>
	public class Entry
	{
		public string Headline;
		public string Description;
		public Color color;
	}

	/// <summary>
	/// Only the constructor fills this list and nothing removes from it, so GetRandomEntry always
	/// has an entry to pick.
	/// </summary>
	private List<Entry> _entries = new List<Entry>();

	/// <summary>
	/// These fields are public and not readonly, so assigning a new value before a TextResources is
	/// constructed changes the colour of the entries that use it.
	/// </summary>
	public static Color black = Color.black;
	public static Color blue = Color.blue;
	public static Color green = Color.green;
	public static Color cyan = Color.cyan;
	public static Color red = Color.red;
	public static Color gray = Color.gray;
	
	/// <summary>
	/// Half-intensity shades with full alpha, in the same 0..1 channel range as the built-in
	/// colours.
	/// </summary>
	public static Color purple = new Color(0.5f, 0, 0.5f, 1);
	public static Color darkGreen = new Color(0.0f, 0.5f, 0.0f, 1);
	public static Color darkBlue = new Color(0, 0, 0.5f, 1);
	public static Color darkRed = new Color(0.5f, 0, 0, 1);

	public TextResources ()
	{		
		// Arguments go headline, colour, description, which differs from the field order of Entry;
		// swapping the two strings would show the definition as the headline.
		AddEntry("Accepted", green, "Commonly approved or recognized; Customary; Established.");
		AddEntry("Accomplished", green, "Having many social graces; Polished or refined.");
		AddEntry("Alone", gray, "Being apart from others; Solitary.");
		AddEntry("Aggravated", darkRed, "To cause slight irritation to (another) by troublesome, often repeated acts.");
		AddEntry("Amused", purple, "To occupy in an agreeable, pleasing, or entertaining fashion");
		AddEntry("Angry", red, "Feeling or showing anger; incensed or enraged.");
		// Shares its description with Aggravated, so only the headline and colour tell the two
		// apart on screen.
		AddEntry("Annoyed", red," To cause slight irritation to (another) by troublesome, often repeated acts.");
		AddEntry("Apathetic", black, "Feeling or showing a lack of interest or concern; Indifferent.");
		AddEntry("Awake", blue, " To stir the interest of; Excite.");
		AddEntry("Bitchy", darkRed, "Malicious, spiteful, or overbearing. In a bad mood; irritable or cranky.");
		AddEntry("Bittersweet", gray, "Producing or expressing a mixture of pain and pleasure.");
		AddEntry("Blank", black, "Lacking expression; expressionless.  Appearing or seeming to appear dazed or confused.");
		AddEntry("Blissful", darkRed, "Extreme happiness; ecstasy. The ecstasy of salvation; spiritual joy.");
		AddEntry("Bored", gray,  "To make weary by being dull, repetitive, or tedious.");
		AddEntry("Bouncy", purple, "Lively, exuberant, or self-confident.");
		AddEntry("Calm", darkGreen, "Serenity; tranquillity; peace.");
		AddEntry("Cheerful", green,"Being in good spirits; merry.");
		AddEntry("Cold", darkBlue, "Feeling no warmth; uncomfortably chilled.");
		AddEntry("Confused", gray, "Being unable to think with clarity or act with understanding and intelligence.");
		AddEntry("Content", darkGreen, "Desiring no more than what one has; satisfied.");
		AddEntry("Cranky", darkRed, " Having a bad disposition; peevish.");
		AddEntry("Crushed", black, "Treated so as to have a permanently crinkled or rumpled appearance.");
		AddEntry("Curious", blue, "Arousing interest because of novelty or strangeness.");
		AddEntry("Cynical", red, "Expressing jaded or scornful skepticism or negativity.");
		AddEntry("Dark", gray, "Characterized by gloom; dismal.");
		AddEntry("Determined", darkGreen, "Marked by or showing determination; resolute.");
		AddEntry("Devious", red, "Departing from the correct or accepted way; erring.");
		AddEntry("Dirty", darkRed, " Unethical or corrupt; sordid.");
		AddEntry("Drained", gray, "To deplete gradually, especially to the point of complete exhaustion.");
		AddEntry("Enthralled", green, "To hold spellbound; captivate.");
		AddEntry("Envious", darkRed, "Feeling, expressing, or characterized by envy.");
		AddEntry("Excited", red, "Being in a state of excitement; emotionally aroused; stirred.");
		AddEntry("Flirty", purple, "To deal playfully, triflingly, or superficially with.");
		AddEntry("Frustrated", gray, "To cause feelings of discouragement or bafflement in.");
		AddEntry("Geeky", blue, "A person who is single-minded or accomplished in scientific or technical pursuits.");
		AddEntry("Giddy", purple, "Having a reeling, lightheaded sensation; dizzy.");
		AddEntry("Gloomy", darkBlue, "Partially or totally dark, especially dismal and dreary.");
		AddEntry("Grateful", green, "Appreciative of benefits received; thankful.");
		AddEntry("Guilty", gray, "Suffering from or prompted by a sense of guilt.");
		AddEntry("Grumpy", black, "Surly and peevish; cranky.");
		AddEntry("Happy", green, "Enjoying, showing, or marked by pleasure, satisfaction, or joy.");
		AddEntry("Hopeful", green, " Inspiring hope; promising.");
		AddEntry("Hot", red, "Charged or energized with electricity.");
		AddEntry("Hungry", darkBlue, "Extremely desirous; avid.");
		AddEntry("Hyper", red, "Emotionally stimulated or overexcited.");
		AddEntry("Impressed", darkBlue, "To affect strongly, often favorably.");
		AddEntry("Indifferent", gray, "Having no particular interest or concern; apathetic.");
		AddEntry("Infuriated", red, "To make furious; enrage.");
		AddEntry("Irritated", darkBlue, "To rouse to impatience or anger; annoy.");
		AddEntry("Jealous", darkRed, "Fearful or wary of being supplanted.");
		AddEntry("Jubilant", purple, "Exultingly joyful.");
		AddEntry("Lazy", darkBlue, "Resistant to work or exertion; disposed to idleness.");
		AddEntry("Lethargic", darkBlue, "Of, causing, or characterized by lethargy.");
		AddEntry("Loved", green, " To have a feeling of intense desire and attraction toward a person.");
		AddEntry("Melancholy", darkBlue, "Sadness or depression of the spirits; gloom");
		AddEntry("Mischievous", darkRed, "Playful in a naughty or teasing way.");
		AddEntry("Moody", blue, "Given to frequent changes of mood; temperamental.");
		AddEntry("Naughty", darkRed, "Behaving disobediently or mischievously.");
		AddEntry("Nerdy", darkBlue, " A person who is single-minded or accomplished in scientific or technical pursuit.");
		AddEntry("Numb", gray, "Deprived of the power to feel or move normally; benumbed.");
		AddEntry("Optimistic", darkGreen, "One who usually expects a favorable outcome.");
		AddEntry("Peaceful", green, "Undisturbed by strife, turmoil, or disagreement; tranquil.");
		AddEntry("Pessimistic", gray, " A tendency to stress the negative or unfavorable or to take the gloomiest possible view.");
		AddEntry("Pleased", green, "To give enjoyment, pleasure, or satisfaction to; make glad or contented.");
		AddEntry("Predatory", darkRed, "Living by or given to exploiting or destroying others for one's own gain.");
		AddEntry("Refreshed", green, "To give new freshness or brightness to; restore.");
		AddEntry("Rejuvenated", green, "To restore to youthful vigor or appearance; make young again.");
		AddEntry("Relaxed", darkGreen, "Free from strain or tension.");
		AddEntry("Relieved", darkGreen, "To cause a lessening or alleviation of.");
		AddEntry("Restless", darkRed, "Not able to rest, relax, or be still.");
		AddEntry("Rushed", red, "To move or act swiftly; hurry.");
		AddEntry("Satisfied", green, "Filled with satisfaction; content.");
		AddEntry("Sleepy", darkBlue, "Inactive; quiet.");
		AddEntry("Smart", darkGreen, " Characterized by sharp quick thought; bright.");
		AddEntry("Stressed", darkRed, "A state of extreme difficulty, pressure, or strain.");
		AddEntry("Thankful", green, "Aware and appreciative of a benefit; grateful.");
		AddEntry("Tired", gray, " Exhausted of strength or energy; fatigued.");
		AddEntry("Touched", darkGreen, "Emotionally affected; moved.");
		AddEntry("Uncomfortable", gray, "Ill at ease; uneasy.");
		// These later entries have the same chance of being picked as the earlier ones, because
		// selection is uniform over the list and never depends on order.
		AddEntry("Chaotic", black, "A condition or place of great disorder or confusion.");
		AddEntry("Forgetful", darkBlue, "Tending or likely to forget.");
		AddEntry("Defensive", blue, "Intended or appropriate for defending; protective.");
		AddEntry("Jolly", green, "Full of good humor and high spirits.");
		AddEntry("Chilled", darkGreen, "A sensation of coldness, often accompanied by shivering and pallor of the skin.");
		AddEntry("Passionate", purple, "Capable of, having, or dominated by powerful emotions.");
		AddEntry("Innocent", purple, "Uncorrupted by evil, malice, or wrongdoing; sinless.");
		AddEntry("Rebellious", darkRed, "Prone to or participating in a rebellion.");
		AddEntry("Fresh", green, "Revived or reinvigorated; refreshed.");
		AddEntry("Prepared", darkGreen, "  To make ready beforehand for a specific purpose, as for an event or occasion.");
		AddEntry("Interested", blue, "Having or showing curiosity, fascination, or concern.");
		AddEntry("Glad", green, "Experiencing or exhibiting joy and pleasure.");
		AddEntry("Honored", darkBlue, "High respect, as that shown for special merit; esteem.");
		AddEntry("Unstoppable", red, "Difficult or impossible to preclude or stop.");
		AddEntry("Dreamy", blue, "Given to daydreams or reverie.");
		AddEntry("Welcomed", green, "Giving pleasure or satisfaction; agreeable or gratifying.");
		AddEntry("Restricted", gray, "Kept within certain limits; limited.");
		AddEntry("Impatient", darkRed, "Unable to wait patiently or tolerate delay; restless.");
	}

	/// <summary>
	/// Builds a new Entry on each call, so a headline added twice would appear twice in the list
	/// and have double the chance of being picked.
	/// </summary>
	private void AddEntry(string headline, Color color, string description)
	{
		Entry entry = new Entry();
		entry.Headline = headline;
		entry.Description = description;
		entry.color = color;
		_entries.Add(entry);
	}

	public Entry GetRandomEntry()
	{
		// The integer overload of Random.Range excludes its maximum, so the index runs from 0 to
		// Count - 1 and every entry is equally likely. Repeated calls can return the same entry.
		return _entries[Random.Range(0, _entries.Count)];
	}
}
