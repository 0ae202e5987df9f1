/*
 * Stand-in for the native MTK flash tool mtk\GaltetiaFlashTool.dll that
 * DalleraProduct/src/Xuwwa/Plugin/Core/MtkFlashHelper.cs imports. Built as
 * mtk/libGaltetiaFlashTool.so and reached through a Mono <dllmap>.
 *
 * No phone is touched. A download started with startDownload walks, by the clock, the
 * statuses the MTK page (xw_mtk_flash_rom.timer_mtk_root_Tick, polling every 2 s) waits for:
 *   0.0 s - 3.0 s  DS_WAITDEVICE   (progress 0)
 *   3.0 s - 5.0 s  DS_WAITDAVCOM   (progress 0)
 *   5.0 s - 11.0 s DS_DOWNLOADING  (progress rising from 0 to 100)
 *   from 11.0 s    DS_FINISH       (progress 100)
 * It is DS_FAILED at once when the scatter file given to setDownloadInfo does not exist when
 * startDownload is called (backslashes in the path are read as '/'), and DS_FAILED after a
 * stopDownload that came before the finish. startDownload starts the walk again from the
 * beginning (the page calls it again on "retry"). Before startDownload the status is
 * DS_WAITDEVICE.
 */
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>

enum { DS_DOWNLOADING, DS_WAITDEVICE, DS_FAILED, DS_FINISH, DS_WAITDAVCOM };

#define SLOTS 16 /* the page opens a handle per flash and never closes it: old slots are reused */
#define FINISH_AT 11.0

struct download {
    int handle;          /* 0: free slot */
    char scatter[4096];
    int started;
    double start;        /* seconds, monotonic clock */
    const char *error;   /* set: DS_FAILED with this text */
};

static struct download slots[SLOTS];
static int next_handle = 1;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static double now(void)
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    return t.tv_sec + t.tv_nsec / 1e9;
}

static struct download *find(int handle)
{
    struct download *d = &slots[handle % SLOTS];
    return (handle > 0 && d->handle == handle) ? d : NULL;
}

/* Status and progress (0-100) of a download, NULL for an unknown handle; the caller holds the lock. */
static int status_of(struct download *d, int *progress)
{
    double t;
    *progress = 0;
    if (!d)
        return DS_FAILED;
    if (!d->started)
        return DS_WAITDEVICE;
    t = now() - d->start;
    if (t >= FINISH_AT && !d->error) {
        *progress = 100;
        return DS_FINISH;
    }
    if (d->error)
        return DS_FAILED;
    if (t < 3.0)
        return DS_WAITDEVICE;
    if (t < 5.0)
        return DS_WAITDAVCOM;
    *progress = (int)((t - 5.0) * 100 / (FINISH_AT - 5.0));
    return DS_DOWNLOADING;
}

int openDownload(void)
{
    struct download *d;
    int handle;
    pthread_mutex_lock(&lock);
    handle = next_handle++;
    d = &slots[handle % SLOTS];
    memset(d, 0, sizeof *d);
    d->handle = handle;
    pthread_mutex_unlock(&lock);
    return handle;
}

void closeDownload(int handle)
{
    struct download *d;
    pthread_mutex_lock(&lock);
    if ((d = find(handle)))
        d->handle = 0;
    pthread_mutex_unlock(&lock);
}

void setDownloadInfo(int handle, const char *scatterFile, int waitDAVPortTimeout)
{
    struct download *d;
    char *p;
    (void)waitDAVPortTimeout;
    pthread_mutex_lock(&lock);
    if ((d = find(handle))) {
        snprintf(d->scatter, sizeof d->scatter, "%s", scatterFile ? scatterFile : "");
        for (p = d->scatter; *p; p++)
            if (*p == '\\')
                *p = '/';
    }
    pthread_mutex_unlock(&lock);
}

/* 0 when the download was started (a missing scatter file still fails it at once), -1 for an unknown handle. */
int startDownload(int handle)
{
    struct download *d;
    struct stat st;
    int rc = -1;
    pthread_mutex_lock(&lock);
    if ((d = find(handle))) {
        d->started = 1;
        d->start = now();
        d->error = (d->scatter[0] && stat(d->scatter, &st) == 0 && S_ISREG(st.st_mode))
                   ? NULL : "Scatter file not found: ";
        rc = 0;
    }
    pthread_mutex_unlock(&lock);
    return rc;
}

/* A download that has not finished yet ends as DS_FAILED; a finished one stays DS_FINISH. */
void stopDownload(int handle)
{
    struct download *d;
    int progress;
    pthread_mutex_lock(&lock);
    if ((d = find(handle)) && d->started && !d->error && status_of(d, &progress) != DS_FINISH)
        d->error = "Download stopped";
    pthread_mutex_unlock(&lock);
}

int getStatus(int handle, int *progress)
{
    int status, p;
    pthread_mutex_lock(&lock);
    status = status_of(find(handle), &p);
    pthread_mutex_unlock(&lock);
    if (progress)
        *progress = p;
    return status;
}

/*
 * Writes the status as text into text (at most maxLen bytes with the final NUL) and returns the
 * library's own copy of it, which the caller must not free (valid until the next call).
 */
static char last[4200];

const char *getStatusText(int handle, char *text, int maxLen)
{
    char buf[4200];
    struct download *d;
    int status, progress;
    pthread_mutex_lock(&lock);
    d = find(handle);
    status = status_of(d, &progress);
    if (!d)
        snprintf(buf, sizeof buf, "Invalid handle %d", handle);
    else if (status == DS_FAILED)
        snprintf(buf, sizeof buf, "%s%s", d->error,
                 strcmp(d->error, "Download stopped") ? d->scatter : "");
    else if (status == DS_DOWNLOADING)
        snprintf(buf, sizeof buf, "Downloading %d%%", progress);
    else
        snprintf(buf, sizeof buf, "%s", status == DS_FINISH ? "Download finished"
                 : status == DS_WAITDAVCOM ? "Waiting for the DA COM port"
                 : d->started ? "Waiting for the phone" : "Not started");
    snprintf(last, sizeof last, "%s", buf);
    pthread_mutex_unlock(&lock);
    if (text && maxLen > 0)
        snprintf(text, (size_t)maxLen, "%s", buf);
    return last;
}
