/*
 * Wraps a Newtonsoft JArray so callers can build and read JSON arrays through chained, typed
 * calls. Each wrapper holds one JArray reference, which toJArray hands out, so edits made through
 * the wrapper or through the returned JArray change the same array. Add appends and Set overwrites
 * or appends, and both return this. get reads an element back as a DorvaLiaJToken, whose as*
 * methods convert it.
 */
using Newtonsoft.Json.Linq;

namespace Assets.DorvaLia.json
{
    public class DorvaLiaJArray {
	
	    private JArray jArray;

	    /// <summary>
	    /// A null argument is replaced by a new empty JArray, so jArray is never null and size(),
	    /// get and Add need no null check.
	    /// </summary>
	    public DorvaLiaJArray(JArray jArray) {
		    if (jArray == null) {
                jArray = new JArray();
		    }
		    this.jArray = jArray;
	    }

	    /// <summary>
	    /// JArray.Parse throws when the text is not valid JSON or its root is not an array.
	    /// </summary>
	    public DorvaLiaJArray(string source) : this(JArray.Parse(source)) {
		
	    }

	    public DorvaLiaJArray() : this(new JArray()) {
		
	    }

	    public JArray toJArray(){
            return jArray;
	    }


        public override string ToString() {
		    return jArray.ToString();
	    }

	    /// <summary>
	    /// Stores the JObject held by the wrapper, not the wrapper itself; a null value throws at
	    /// the toJObject call.
	    /// </summary>
	    public DorvaLiaJArray Add(DorvaLiaJObject value) {
		    jArray.Add(value.toJObject());
            return this;
	    }

	    public DorvaLiaJArray Add(DorvaLiaJArray value) {
		    jArray.Add(value.toJArray());
            return this;
	    }

	    public DorvaLiaJArray Add(bool value) {
		    jArray.Add(value);
            return this;
	    }

	    public DorvaLiaJArray Add(string value) {
		    jArray.Add(value);
            return this;
	    }

	    public DorvaLiaJArray Add(int value) {
		    jArray.Add(value);
            return this;
	    }

	    public DorvaLiaJArray Add(long value) {
		    jArray.Add(value);
            return this;
	    }

	    public DorvaLiaJArray Add(short value) {
		    jArray.Add(value);
            return this;
	    }

	    public DorvaLiaJArray Add(float value) {
		    jArray.Add(value);
            return this;
	    }

	    public DorvaLiaJArray Add(double value) {
		    jArray.Add(value);
            return this;
	    }

	    /// <summary>
	    /// There is no range check here: an index outside 0 to size()-1 fails in the JArray
	    /// indexer.
	    /// </summary>
	    public DorvaLiaJToken get(int index) {
		    return new DorvaLiaJToken(jArray[index]);
	    }

	    public int size() {
		    return jArray.Count;
	    }

	    /// <summary>
	    /// An index below size() replaces that element; any larger index appends at the end
	    /// instead, so with size 2, Set(5, x) puts x at index 2 and size becomes 3. A negative
	    /// index passes the check and reaches the indexer.
	    /// </summary>
	    public DorvaLiaJArray Set(int index,DorvaLiaJObject value) {
		    if(index < size()) {
			    jArray[index] = value.toJObject();
		    }else{
			    jArray.Add(value.toJObject());
		    }
            return this;
	    }

	    public DorvaLiaJArray Set(int index,DorvaLiaJArray value) {
		    if(index < size()) {
			    jArray[index] = value.toJArray();
		    }else{
			    jArray.Add(value.toJArray());
		    }
            return this;
	    }

	    public DorvaLiaJArray Set(int index,bool value) {
		    if(index < size()) {
			    jArray[index] = value;
		    }else{
			    jArray.Add(value);
		    }
            return this;
	    }

	    public DorvaLiaJArray Set(int index,string value) {
		    if(index < size()) {
			    jArray[index] = value;
		    }else{
			    jArray.Add(value);
		    }
            return this;
	    }

	    public DorvaLiaJArray Set(int index,int value) {
		    if(index < size()) {
			    jArray[index] = value;
		    }else{
			    jArray.Add(value);
		    }
            return this;
	    }

	    public DorvaLiaJArray Set(int index,long value) {
		    if(index < size()) {
			    jArray[index] = value;
		    }else{
			    jArray.Add(value);
		    }
            return this;
	    }

	    public DorvaLiaJArray Set(int index,short value) {
		    if(index < size()) {
			    jArray[index] = value;
		    }else{
			    jArray.Add(value);
		    }
            return this;
	    }

	    public DorvaLiaJArray Set(int index,float value) {
		    if(index < size()) {
			    jArray[index] = value;
		    }else{
			    jArray.Add(value);
		    }
            return this;
	    }

	    public DorvaLiaJArray Set(int index,double value) {
		    if(index < size()) {
			    jArray[index] = value;
		    }else{
			    jArray.Add(value);
		    }
            return this;
	    }
    }
}
