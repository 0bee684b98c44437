/*
 * Wraps a Newtonsoft JObject with chained, typed Add and Set calls, key lookups and cached key
 * lists. get returns a DorvaLiaJToken for reading a value, and returns null instead of a wrapper
 * when the object or the key is missing. The key list and key array are cached and rebuilt only
 * when their length differs from the object's property count. That rule holds while keys change
 * only by being added, as Add and Set do.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Assets.DorvaLia.json
{
    public class DorvaLiaJObject {
	
	    private JObject jobject;
	
	    private List<string> keys;
	
	    private string[] keysArray;

	    public DorvaLiaJObject(){
		    jobject = new JObject();
	    }

	    public DorvaLiaJObject(string source) {
            jobject = JObject.Parse(source);
	    }

	    /// <summary>
	    /// Unlike DorvaLiaJArray, a null JObject is kept as is; get handles that by returning null,
	    /// while the other members would throw on the null reference.
	    /// </summary>
	    public DorvaLiaJObject(JObject jobject) {
		    this.jobject = jobject;
	    }

	    public JObject toJObject() {
		    return jobject;
	    }

	    public DorvaLiaJToken get(string key) {
		    if (jobject == null){
                return null;
            }
		    // The JObject indexer yields null for an absent key, and that null is passed on
		    // instead of an empty wrapper.
		    JToken tmp = jobject[key];
		    if (tmp == null) {
                return null;
            }
            return new DorvaLiaJToken(tmp);
	    }
	
	    public bool isHasKey(string key) {
		    return jobject.Property(key) != null;
	    }

	    public List<string> getAllKeysList(){
		    // Rebuilds only when the count differs, so removing one key and adding another through
		    // toJObject leaves the old list in place. The returned list is the cached instance
		    // itself, so changing it changes what later calls return.
		    if(keys == null || keys.Count != jobject.Count) {
			    keys = new List<string>();
			    foreach (var item in jobject) {
				    keys.Add(item.Key);
			    }
		    }
		    return keys;
	    }
	
	    public string[] getAllKeysArray() {
		    // Built from getAllKeysList, so it follows that list's refresh rule before its own
		    // length check.
		    if(keysArray == null || keysArray.Length != jobject.Count) {
			    keysArray = getAllKeysList().ToArray();
		    }
		    return keysArray;
	    }
	

	    public override string ToString() {
		    return jobject.ToString();
	    }

	    /// <summary>
	    /// JObject.Add throws if the key already exists; Set is the overload that replaces.
	    /// </summary>
	    public DorvaLiaJObject Add(string key,DorvaLiaJObject value) {
		    jobject.Add(key, value.jobject);
            return this;
	    }
	
	    public DorvaLiaJObject Add(string key,DorvaLiaJArray value) {
		    jobject.Add(key, value.toJArray());
            return this;
	    }
	
	    public DorvaLiaJObject Add(string key,bool value) {
		    jobject.Add(key, value);
            return this;
	    }
	
	    public DorvaLiaJObject Add(string key,string value) {
		    jobject.Add(key, value);
            return this;
	    }
	
	    public DorvaLiaJObject Add(string key,int value) {
		    jobject.Add(key, value);
            return this;
	    }
	
	    public DorvaLiaJObject Add(string key,long value) {
		    jobject.Add(key, value);
            return this;
	    }
	
	    public DorvaLiaJObject Add(string key,short value) {
		    jobject.Add(key, value);
            return this;
	    }
	
	    public DorvaLiaJObject Add(string key,float value) {
		    jobject.Add(key, value);
            return this;
	    }
	
	    public DorvaLiaJObject Add(string key,double value) {
            jobject.Add(key, value);
            return this;
	    }

	    /// <summary>
	    /// Replaces the value when isHasKey finds the property and adds it otherwise, so unlike Add
	    /// it does not fail on an existing key.
	    /// </summary>
	    public DorvaLiaJObject Set(string key,DorvaLiaJObject value) {
		    if(isHasKey(key)) {
                jobject[key] = value.jobject;
		    }else {
                jobject.Add(key, value.jobject);
		    }
            return this;
	    }
	
	    public DorvaLiaJObject Set(string key, DorvaLiaJArray value) {
		    if(isHasKey(key)) {
                jobject[key] = value.toJArray();
		    }else {
                jobject.Add(key, value.toJArray());
		    }
            return this;
	    }
	
	    public DorvaLiaJObject Set(string key, bool value) {
		    if(isHasKey(key)) {
                jobject[key] = value;
		    }else {
                jobject.Add(key, value);
		    }
            return this;
	    }
	
	    public DorvaLiaJObject Set(string key, string value) {
		    if(isHasKey(key)) {
                jobject[key] = value;
		    }else {
                jobject.Add(key, value);
		    }
            return this;
	    }
	
	    public DorvaLiaJObject Set(string key, int value) {
		    if(isHasKey(key)) {
                jobject[key] = value;
		    }else {
                jobject.Add(key, value);
		    }
            return this;
	    }
	
	    public DorvaLiaJObject Set(string key, long value) {
		    if(isHasKey(key)) {
                jobject[key] = value;
		    }else {
                jobject.Add(key, value);
		    }
            return this;
	    }
	
	    public DorvaLiaJObject Set(string key, short value) {
		    if(isHasKey(key)) {
                jobject[key] = value;
		    }else {
                jobject.Add(key, value);
		    }
            return this;
	    }
	
	    public DorvaLiaJObject Set(string key, float value) {
		    if(isHasKey(key)) {
                jobject[key] = value;
		    }else {
                jobject.Add(key, value);
		    }
            return this;
	    }
	
	    public DorvaLiaJObject Set(string key, double value) {
		    if(isHasKey(key)) {
                jobject[key] = value;
		    }else {
                jobject.Add(key, value);
		    }
            return this;
	    }
    }
}
