/*
 * Declares the Spine runtime's contracts and option enums, with no logic of their own. Loaders
 * build attachments for a skin and textures for an atlas page. Timelines are applied to a
 * skeleton, and update hooks are raised around bone updates. Mesh generators turn a skeleton, or
 * submesh instructions, into Unity meshes and materials.
 */
using System.Collections.Generic;

namespace Spine
{
	public interface AttachmentLoader
	{
		RegionAttachment NewRegionAttachment(Skin skin, string name, string path);
		MeshAttachment NewMeshAttachment(Skin skin, string name, string path);
		WeightedMeshAttachment NewWeightedMeshAttachment(Skin skin, string name, string path);
		/// <summary>
		/// This is the only factory method here that takes no path argument.
		/// </summary>
		BoundingBoxAttachment NewBoundingBoxAttachment(Skin skin, string name);
	}

	public enum AttachmentType
	{
		region				= 0,
		boundingbox			= 1,
		mesh				= 2,
		weightedmesh		= 3,
		linkedmesh			= 4,
		weightedlinkedmesh	= 5,
	}

	public enum BlendMode
	{
		normal		= 0,
		additive	= 1,
		multiply	= 2,
		screen		= 3,
	}

	public enum Format
	{
		Alpha			= 0,
		Intensity		= 1,
		LuminanceAlpha	= 2,
		RGB565			= 3,
		RGBA4444		= 4,
		RGB888			= 5,
		RGBA8888		= 6,
	}

	public interface IFfdAttachment
	{
		bool ApplyFFD(Attachment sourceAttachment);
	}

	public interface IUpdatable
	{
		void Update();
	}

	public enum TextureFilter
	{
		Nearest					= 0,
		Linear					= 1,
		MipMap					= 2,
		MipMapNearestNearest	= 3,
		MipMapLinearNearest		= 4,
		MipMapNearestLinear		= 5,
		MipMapLinearLinear		= 6,
	}

	public interface TextureLoader
	{
		void Load(AtlasPage page, string path);
		void Unload(object texture);
	}

	public enum TextureWrap
	{
		MirroredRepeat	= 0,
		ClampToEdge		= 1,
		Repeat			= 2,
	}

	public interface Timeline
	{
		/// <summary>
		/// Receives both the previous and the current time plus an alpha, and gets an events list
		/// that implementations may add to.
		/// </summary>
		void Apply(Skeleton skeleton, float lastTime, float time, ExposedList<Event> events, float alpha);
	}
}

namespace Spine.Unity
{
	/// <summary>
	/// Handlers receive the animation component that raised the event.
	/// </summary>
	public delegate void UpdateBonesDelegate(ISkeletonAnimation skeletonRenderer);

	public interface ISkeletonAnimation
	{
		event UpdateBonesDelegate UpdateLocal;
		event UpdateBonesDelegate UpdateWorld;
		event UpdateBonesDelegate UpdateComplete;
		void LateUpdate();
		Skeleton Skeleton { get; }
	}
}

namespace Spine.Unity.MeshGeneration
{
	public interface ISimpleMeshGenerator
	{
		/// <summary>
		/// Write-only: a caller can set the scale but cannot read it back through this interface.
		/// </summary>
		float Scale { set; }
		UnityEngine.Mesh GenerateMesh(Skeleton skeleton);
		UnityEngine.Mesh LastGeneratedMesh { get; }
	}

	public interface ISubmeshSetMeshGenerator
	{
		/// <summary>
		/// startSubmesh and endSubmesh pick the range of instructions that goes into the one
		/// returned mesh.
		/// </summary>
		MeshAndMaterials GenerateMesh(ExposedList<SubmeshInstruction> instructions, int startSubmesh, int endSubmesh);
		bool GenerateNormals { get; set; }
	}

	public interface ISubmeshedMeshGenerator
	{
		/// <summary>
		/// Meant as two steps: this call reads the skeleton into an instruction, and GenerateMesh
		/// then turns that instruction into a mesh and materials.
		/// </summary>
		SubmeshedMeshInstruction GenerateInstruction(Skeleton skeleton);
		MeshAndMaterials GenerateMesh(SubmeshedMeshInstruction wholeMeshInstruction);
		List<Slot> Separators { get; }
	}
}
