/*
 * Empty class with no members, so it holds no data or behavior.
 */
using UnityEngine;

public class ServerTEXT {

}
