/*
 * Scales a bone toward keyed values multiplied by its setup scale, with keys stored as [time, x,
 * y] triples and blended by alpha.
 */
namespace Spine {
	public class ScaleTimeline : TranslateTimeline {
		public ScaleTimeline (int frameCount)
			: base(frameCount) {
		}

		public override void Apply (Skeleton skeleton, float lastTime, float time, ExposedList<Event> firedEvents, float alpha) {
			float[] frames = this.frames;
			if (time < frames[0]) return; // Time is before first frame.

			Bone bone = skeleton.bones.Items[boneIndex];

			if (time >= frames[frames.Length - 3]) { // Time is after last frame.
				// Example: setup scaleX 2 and last key 1.5 give a target of 3; alpha 0.5 moves the
				// bone halfway there.
				bone.scaleX += (bone.data.scaleX * frames[frames.Length - 2] - bone.scaleX) * alpha;
				bone.scaleY += (bone.data.scaleY * frames[frames.Length - 1] - bone.scaleY) * alpha;
				return;
			}

			// Interpolate between the previous frame and the current frame.
			int frame = Animation.binarySearch(frames, time, 3);
			float prevX = frames[frame - 2];
			float prevY = frames[frame - 1];
			float frameTime = frames[frame];
			// The previous key's time sits one stride back at frame - 3, and its x and y at frame
			// - 2 and frame - 1.
			float percent = 1 - (time - frameTime) / (frames[frame - 3] - frameTime);
			percent = GetCurvePercent(frame / 3 - 1, percent < 0 ? 0 : (percent > 1 ? 1 : percent));

			bone.scaleX += (bone.data.scaleX * (prevX + (frames[frame + 1] - prevX) * percent) - bone.scaleX) * alpha;
			bone.scaleY += (bone.data.scaleY * (prevY + (frames[frame + 2] - prevY) * percent) - bone.scaleY) * alpha;
		}
	}
}
